namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Base class of the popups: a page shown over the app with modal navigation, whose look comes
/// from the control template that <see cref="PopupStyles"/> gives each popup class.
/// </summary>
public partial class Popup : ContentPage
{
}
