using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// A floater popup control that displays an icon, title and text at the top, center or bottom of
/// the screen
/// </summary>
public partial class FloaterPopup : Popup
{
    /// <summary>
    /// Gets or sets where the popup sits on the screen.
    /// </summary>
    [AutoBindable]
    public partial PopupVerticalPosition VerticalPosition { get; set; }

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
}
