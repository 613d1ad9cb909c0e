using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections;
using System.Windows.Input;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// A list action popup control that displays a title, a close button, a list of items and an
/// action button
/// </summary>
public partial class ListActionPopup : Popup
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
    /// Gets or sets the items shown in the list.
    /// </summary>
    [AutoBindable]
    public partial IEnumerable? ItemsSource { get; set; }

    /// <summary>
    /// Gets or sets the template that makes each item of the list.
    /// </summary>
    [AutoBindable]
    public partial DataTemplate? ItemDataTemplate { get; set; }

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
