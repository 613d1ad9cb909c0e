using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls
{
	/// <summary>
	/// Default styles for popups
	/// </summary>
	[XamlFilePathAttribute("Controls/Theme/PopupStyles.xaml")]
	public partial class PopupStyles : ResourceDictionary
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PopupStyles"/> class.
		/// </summary>
		public PopupStyles()
		{
			// Loads the styles declared in the paired XAML file; without it the dictionary stays
			// empty when merged.
			InitializeComponent();
		}
	}
}
