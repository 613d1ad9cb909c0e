using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

[XamlFilePath("Controls/Theme/PopupStyles.xaml")]
public partial class PopupStyles : ResourceDictionary
{
    public PopupStyles()
    {
        // Loads the XAML-declared styles; without it this dictionary stays empty.
        InitializeComponent();
    }
}
