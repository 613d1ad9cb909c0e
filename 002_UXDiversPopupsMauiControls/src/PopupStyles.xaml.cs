namespace UXDivers.Popups.Maui.Controls;

public partial class PopupStyles : ResourceDictionary
{
    /// <summary>
    /// Merged into a page or app Resources, its styles apply to popups.
    /// </summary>
    public PopupStyles()
    {
        // Loads the XAML style definitions; the dictionary is empty without it.
        InitializeComponent();
    }
}
