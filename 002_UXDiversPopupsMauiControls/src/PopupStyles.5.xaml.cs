using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

[XamlFilePath("Controls/Theme/PopupStyles.xaml")]
public partial class PopupStyles : ResourceDictionary
{
	/// <summary>
	/// Loads styles from the XAML resource dictionary named in XamlFilePath.
	/// </summary>
	public PopupStyles()
	{
		// Must run first, or this dictionary is empty.
		InitializeComponent();
	}
}
