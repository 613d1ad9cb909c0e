using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// An icon text popup control that displays an icon, title, text and action button
/// </summary>
public partial class IconTextPopup : Popup
{
    /// <summary>
    /// Gets or sets the icon glyph, shown in the icons font.
    /// </summary>
    [AutoBindable]
    public partial string? IconText { get; set; }

    /// <summary>
    /// Gets or sets the icon color.
    /// </summary>
    [AutoBindable]
    public partial Color? IconColor { get; set; }

    /// <summary>
    /// Gets or sets the popup title text.
    /// </summary>
    [AutoBindable]
    public partial string? Title { get; set; }

    /// <summary>
    /// Gets or sets the popup text/message.
    /// </summary>
    [AutoBindable]
    public partial string? Text { get; set; }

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
