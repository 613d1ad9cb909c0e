using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;


// ReSharper disable UseObjectOrCollectionInitializer

namespace UXDivers.Popups.Maui.Controls;

[XamlFilePath("Controls/Theme/PopupStyles.xaml")]
public partial class PopupStyles : ResourceDictionary
{
}
