/*
 * Code-behind that fills a XAML resource dictionary when constructed.
 */
namespace Plugin.Maui.Lucide.Resources.Styles;

public partial class Icons : ResourceDictionary
{
    public Icons()
    {
        // Loads the XAML-declared entries; without this call the dictionary stays empty.
        InitializeComponent();
    }
}
