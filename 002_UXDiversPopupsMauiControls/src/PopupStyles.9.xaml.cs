using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

[XamlCompilation(XamlCompilationOptions.Skip)]
public partial class PopupStyles : ResourceDictionary
{
    public PopupStyles()
    {
        // Parses the XAML at runtime, because compilation is skipped above.
        InitializeComponent();
    }
}
