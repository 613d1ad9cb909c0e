using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// A text popup control that displays a title, text and close button
/// </summary>
public partial class TextPopup : Popup
{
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
}
