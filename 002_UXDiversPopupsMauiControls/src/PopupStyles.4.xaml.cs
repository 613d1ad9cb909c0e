using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Default styles for popup components.
/// </summary>
[XamlFilePath("Controls/Theme/PopupStyles.xaml")]
public partial class PopupStyles : ResourceDictionary;
