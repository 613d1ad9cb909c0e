using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Base class of the popups: a page shown over the app with modal navigation, whose look comes
/// from the control template that <see cref="PopupStyles"/> gives each popup class.
/// </summary>
public partial class Popup : ContentPage
{
    /// <summary>
    /// Gets or sets the popup background brush.
    /// </summary>
    [AutoBindable(DefaultValue = "PopupColorBackground", ResourceKeyInDictionary = true)]
    public partial Brush? PopupBackground { get; set; }

    /// <summary>
    /// Gets or sets the popup border brush.
    /// </summary>
    [AutoBindable(DefaultValue = "FormColorBackground", ResourceKeyInDictionary = true)]
    public partial Brush? PopupBorderBrush { get; set; }

    /// <summary>
    /// Gets or sets the popup corner radius.
    /// </summary>
    [AutoBindable(DefaultValue = "ElementBorderRadius", ResourceKeyInDictionary = true)]
    public partial CornerRadius PopupCornerRadius { get; set; }

    /// <summary>
    /// Gets or sets the popup border thickness.
    /// </summary>
    [AutoBindable(DefaultValue = "ElementBorderThickness", ResourceKeyInDictionary = true)]
    public partial Thickness PopupBorderThickness { get; set; }
}
