namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Where a floater or notice popup sits on the screen.
/// </summary>
public enum PopupVerticalPosition
{
    Top,
    Center,
    Bottom,
}
