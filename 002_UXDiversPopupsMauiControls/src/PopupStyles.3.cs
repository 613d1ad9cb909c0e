using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;

namespace UXDivers.Popups.Maui.Controls
{
    [global::Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Controls/Theme/PopupStyles.xaml")]
    public partial class PopupStyles : global::Microsoft.Maui.Controls.ResourceDictionary
    {
    }
}
