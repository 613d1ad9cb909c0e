using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

[global::Microsoft.Maui.Controls.Xaml.XamlFilePath("Controls/Theme/PopupStyles.xaml")]
public partial class PopupStyles: ResourceDictionary
{
  /// <summary>
  /// Code-behind for a ResourceDictionary, so the popup styles can be created and merged like any
  /// dictionary.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "10.0.0.0")]
  public PopupStyles()
  {
    // Loads the XAML styles into this dictionary; before this call it holds no entries.
    this.InitializeComponent();
  }
}
