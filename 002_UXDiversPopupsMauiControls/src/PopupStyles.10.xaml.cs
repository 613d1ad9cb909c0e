using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

public partial class PopupStyles : ResourceDictionary { }
