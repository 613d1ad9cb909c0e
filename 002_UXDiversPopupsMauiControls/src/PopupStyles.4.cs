using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Pre-built styles for the UXDivers Popups library.
/// </summary>
[XamlFilePath("Controls/Theme/PopupStyles.xaml")]
public class PopupStyles : ResourceDictionary;
