using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PopupStyles : ResourceDictionary
{
    /// <summary>
    /// Code-behind for the XAML dictionary; styles are defined in the markup.
    /// </summary>
    public PopupStyles()
    {
        // Loads the compiled XAML; without it the dictionary stays empty.
        InitializeComponent();
    }
}
