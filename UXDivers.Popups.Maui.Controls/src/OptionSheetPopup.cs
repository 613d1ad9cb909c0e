using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections;
using System.Windows.Input;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// An option sheet popup control that displays a title, a close button and groups of options
/// </summary>
public partial class OptionSheetPopup : Popup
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
    /// Gets or sets the option groups; each group is a collection of options.
    /// </summary>
    [AutoBindable]
    public partial IEnumerable? Groups { get; set; }

    /// <summary>
    /// Gets or sets the template that makes each option.
    /// </summary>
    [AutoBindable]
    public partial DataTemplate? ItemDataTemplate { get; set; }
}
