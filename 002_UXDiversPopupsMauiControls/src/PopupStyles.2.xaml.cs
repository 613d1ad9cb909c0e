using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

[XamlFilePath("Controls/Theme/PopupStyles.xaml")]
public partial class PopupStyles : ResourceDictionary
{
	/// <summary>
	/// Merge into app resources so every popup shares these styles.
	/// </summary>
	public PopupStyles()
	{
		// Loads the styles declared in the paired XAML file.
		InitializeComponent();
	}

	private sealed partial class StyleHelper
	{
		public StyleHelper()
		{
		}
	}
}
