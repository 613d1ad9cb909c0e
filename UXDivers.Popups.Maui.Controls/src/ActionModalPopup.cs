using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// An action modal popup control that displays a title, a close button, the caller's content and an
/// action button
/// </summary>
public partial class ActionModalPopup : Popup
{
    /// <summary>
    /// Gets or sets the popup title text.
    /// </summary>
    [AutoBindable]
    public partial string? Title { get; set; }

    /// <summary>
    /// Gets or sets the close button's icon glyph; when empty a drawn cross is shown instead.
    /// </summary>
    [AutoBindable]
    public partial string? CloseButtonIconText { get; set; }

    /// <summary>
    /// Gets or sets the close button's icon color; when null the TextColor resource is used.
    /// </summary>
    [AutoBindable]
    public partial Color? CloseButtonIconColor { get; set; }

    /// <summary>
    /// Gets or sets the close button command.
    /// </summary>
    [AutoBindable]
    public partial ICommand? CloseButtonCommand { get; set; }

    /// <summary>
    /// Gets or sets the action button text.
    /// </summary>
    [AutoBindable]
    public partial string? ActionButtonText { get; set; }

    /// <summary>
    /// Gets or sets the action button command.
    /// </summary>
    [AutoBindable]
    public partial ICommand? ActionButtonCommand { get; set; }

    /// <summary>
    /// Gets or sets whether to show the action button.
    /// </summary>
    [AutoBindable(DefaultValue = "True")]
    public partial bool ShowActionButton { get; set; }
}
