using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

[XamlFilePath("Controls/Theme/PopupStyles.xaml")]
public partial class PopupStyles : ResourceDictionary {
    private sealed partial class StyleHolder {
        /// <summary>
        /// Explicit parameterless constructor for the nested holder; it performs no initialization
        /// itself.
        /// </summary>
        public StyleHolder() {
        }
    }
}
