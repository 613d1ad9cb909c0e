/*
 * Builds, in code, the visual tree for a popup that shows an icon, a title, a message and an
 * optional action button, stacked in a three-row Grid. A Border spanning all rows draws the popup
 * surface behind the content. Content and appearance are bound to properties of the templated
 * parent, while spacing, fonts and styles come from dynamic resources, so theme changes reach an
 * already-built tree.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace UXDivers.Popups.Maui.Controls {

    /// <summary>
    /// Resource dictionary containing shared resources for popup components.
    /// </summary>
    public partial class PopupStyles : ResourceDictionary {

        private sealed partial class IconTextPopupTemplate {

            /// <summary>
            /// Each call constructs a new set of elements, so no view is shared between popups
            /// built from this template.
            /// </summary>
            internal object LoadDataTemplate() {
                // A width request of -1 leaves phones sized by layout, while tablets and desktops
                // get a fixed 400-unit width.
                var grid = new Grid {
                    RowDefinitions = new RowDefinitionCollection(
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto)),
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = new OnIdiom<double> { Default = -1d, Tablet = 400d, Desktop = 400d }
                };
                // Dynamic resources are looked up by key and re-applied whenever the dictionary
                // entry changes.
                grid.SetDynamicResource(View.MarginProperty, "AirSpacing");
                grid.SetDynamicResource(Grid.RowSpacingProperty, "SpacingMedium");
                grid.SetDynamicResource(Layout.PaddingProperty, "PopupAirSpacing");

                // The cast fails at load time if this entry is not an IValueConverter.
                var strokeShapeConverter = (IValueConverter)root["PopupCornerRadiusToStrokeShapeConverter"];

                // The -24 margin pulls the Border outward on every side, past the grid's padding,
                // so the surface extends behind the content area.
                var background = new Border {
                    Margin = new Thickness(-24d),
                    HorizontalOptions = LayoutOptions.Fill
                };
                background.SetBinding(VisualElement.BackgroundProperty, new Binding("PopupBackground", source: RelativeBindingSource.TemplatedParent));
                background.SetBinding(Border.StrokeProperty, new Binding("PopupBorderBrush", source: RelativeBindingSource.TemplatedParent));
                // The converter turns the parent's corner radius value into the Border's stroke
                // shape.
                background.SetBinding(Border.StrokeShapeProperty, new Binding("PopupCornerRadius", converter: strokeShapeConverter, source: RelativeBindingSource.TemplatedParent));
                background.SetBinding(Border.StrokeThicknessProperty, new Binding("PopupBorderThickness", source: RelativeBindingSource.TemplatedParent));
                // Spanning all three rows and being added first places the Border beneath every
                // later child in drawing order.
                Grid.SetRowSpan(background, 3);
                grid.Children.Add(background);

                var icon = new Label {
                    FontSize = new OnIdiom<double> { Phone = 53d, Tablet = 60d, Desktop = 60d },
                    HorizontalTextAlignment = TextAlignment.Center
                };
                // The icon glyph comes from IconText and is rendered with the icon font family, so
                // the text must be a glyph of that font.
                icon.SetBinding(Label.TextProperty, new Binding("IconText", source: RelativeBindingSource.TemplatedParent));
                icon.SetBinding(Label.TextColorProperty, new Binding("IconColor", source: RelativeBindingSource.TemplatedParent));
                icon.SetDynamicResource(Label.FontFamilyProperty, "IconsFontFamily");
                grid.Children.Add(icon);

                var texts = new VerticalStackLayout {
                    Spacing = 6d
                };
                // Title and message share row 1 with 6 units between them.
                Grid.SetRow(texts, 1);

                var title = new Label {
                    VerticalTextAlignment = TextAlignment.End,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                title.SetBinding(Label.TextProperty, new Binding("Title", source: RelativeBindingSource.TemplatedParent));
                title.SetDynamicResource(VisualElement.StyleProperty, "TitleStyle");
                texts.Children.Add(title);

                var text = new Label {
                    HorizontalTextAlignment = TextAlignment.Center
                };
                text.SetBinding(Label.TextProperty, new Binding("Text", source: RelativeBindingSource.TemplatedParent));
                text.SetDynamicResource(VisualElement.StyleProperty, "SubTitleStyle");
                // This local value overrides any font size set by SubTitleStyle.
                text.SetDynamicResource(Label.FontSizeProperty, "BaseFontSize");
                texts.Children.Add(text);
                grid.Children.Add(texts);

                var actionButton = new Button();
                Grid.SetRow(actionButton, 2);
                actionButton.SetDynamicResource(VisualElement.StyleProperty, "PrimaryActionButtonStyle");
                actionButton.SetBinding(Button.TextProperty, new Binding("ActionButtonText", source: RelativeBindingSource.TemplatedParent));
                actionButton.SetBinding(Button.CommandProperty, new Binding("ActionButtonCommand", source: RelativeBindingSource.TemplatedParent));
                // When ShowActionButton is false the button is hidden, leaving the Auto-sized
                // third row with no visible content.
                actionButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowActionButton", source: RelativeBindingSource.TemplatedParent));
                grid.Children.Add(actionButton);

                return grid;
            }
        }
    }
}
