/*
 * Builds in code the visual tree of a popup with a title, a body text and a close control, used as
 * the template of a templated popup. A Grid with two rows and two columns holds a Border
 * background that spans every cell, two alternative close controls in the top-right cell, the
 * title in the top-left cell and the text across the second row. Content, colors and the close
 * command are bound to the templated parent, and spacing, styles and font sizes come from dynamic
 * resources, so both follow the popup and theme changes. Converters and fallback colors are
 * resolved once through GetStaticResource, which needs the name scope and the element's chain of
 * parents. Each call returns a new, unshared Grid.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Devices;

namespace UXDivers.Popups.Maui.Controls
{
    public partial class PopupStyles
    {
        private sealed partial class TextPopupTemplate
        {
            internal object LoadDataTemplate()
            {
                var container = new Grid();
                // The scope is attached to the root and then handed to every GetStaticResource
                // call, so resource lookups for nested elements resolve against this tree.
                var nameScope = new NameScope();
                NameScope.SetNameScope(container, nameScope);

                // Tablets and desktops get a fixed width of 400; elsewhere -1 clears the request,
                // so the grid takes its width from layout.
                container.WidthRequest = DeviceInfo.Idiom == DeviceIdiom.Tablet || DeviceInfo.Idiom == DeviceIdiom.Desktop ? 400d : -1d;
                container.VerticalOptions = LayoutOptions.Center;
                container.SetDynamicResource(View.MarginProperty, "AirSpacing");
                // Both rows size to content: row 0 for the title and close control, row 1 for the
                // body text.
                container.RowDefinitions = new RowDefinitionCollection(new[]
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                });
                // The star column lets the title take the remaining width, while the auto column
                // shrinks to fit the close control.
                container.ColumnDefinitions = new ColumnDefinitionCollection(new[]
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                });
                container.SetDynamicResource(Grid.ColumnSpacingProperty, "SpacingSmall");
                container.SetDynamicResource(Grid.RowSpacingProperty, "SpacingSmall");
                container.SetDynamicResource(Layout.PaddingProperty, "PopupAirSpacing");

                var background = new Border();
                // TemplatedParent sources read these properties from the control that the template
                // is applied to, so a change on that control restyles the border.
                background.SetBinding(VisualElement.BackgroundProperty, new Binding("PopupBackground", source: RelativeBindingSource.TemplatedParent));
                background.SetBinding(Border.StrokeProperty, new Binding("PopupBorderBrush", source: RelativeBindingSource.TemplatedParent));
                // Background and container are passed as parents so the converter lookup starts at
                // the border and walks outward.
                background.SetBinding(Border.StrokeShapeProperty, new Binding("PopupCornerRadius",
                    converter: (IValueConverter)GetStaticResource(nameScope, "PopupCornerRadiusToStrokeShapeConverter", background, container),
                    source: RelativeBindingSource.TemplatedParent));
                background.SetBinding(Border.StrokeThicknessProperty, new Binding("PopupBorderThickness", source: RelativeBindingSource.TemplatedParent));
                Grid.SetRowSpan(background, 2);
                Grid.SetColumnSpan(background, 2);
                // The negative margin pushes the border 24 units past each edge of the grid's
                // content, under the padding area.
                background.Margin = new Thickness(-24d);
                container.Children.Add(background);

                var closeLabel = new Label();
                // The same CloseButtonIconText property also drives closeIconHost through
                // IsEmptyStringConverter, so setting or clearing the icon text switches between
                // the text glyph and the drawn X.
                closeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("CloseButtonIconText",
                    converter: (IValueConverter)GetStaticResource(nameScope, "IsNotEmptyStringConverter", closeLabel, container),
                    source: RelativeBindingSource.TemplatedParent));
                Grid.SetColumn(closeLabel, 1);
                closeLabel.SetDynamicResource(VisualElement.StyleProperty, "CloseButtonStyle");
                closeLabel.SetBinding(Label.TextProperty, new Binding("CloseButtonIconText", source: RelativeBindingSource.TemplatedParent));
                // If CloseButtonIconColor is null, TargetNullValue substitutes the TextColor
                // resource.
                closeLabel.SetBinding(Label.TextColorProperty, new Binding("CloseButtonIconColor", source: RelativeBindingSource.TemplatedParent)
                {
                    TargetNullValue = GetStaticResource(nameScope, "TextColor", closeLabel, container),
                });
                // Both close controls bind the same CloseButtonCommand, so a tap does the same
                // thing whichever one is visible.
                var closeLabelTap = new TapGestureRecognizer();
                closeLabelTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("CloseButtonCommand", source: RelativeBindingSource.TemplatedParent));
                closeLabel.GestureRecognizers.Add(closeLabelTap);
                container.Children.Add(closeLabel);

                var closeIconHost = new Grid();
                closeIconHost.SetBinding(VisualElement.IsVisibleProperty, new Binding("CloseButtonIconText",
                    converter: (IValueConverter)GetStaticResource(nameScope, "IsEmptyStringConverter", closeIconHost, container),
                    source: RelativeBindingSource.TemplatedParent));
                Grid.SetColumn(closeIconHost, 1);
                closeIconHost.HorizontalOptions = LayoutOptions.End;
                var closeIconTap = new TapGestureRecognizer();
                closeIconTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("CloseButtonCommand", source: RelativeBindingSource.TemplatedParent));
                closeIconHost.GestureRecognizers.Add(closeIconTap);

                // Two diagonal strokes in a 24 by 24 box draw an X; the transparent fill leaves
                // only the strokes showing.
                var closeIcon = new Microsoft.Maui.Controls.Shapes.Path
                {
                    WidthRequest = 24d,
                    HeightRequest = 24d,
                    Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString("M6,6 L18,18 M18,6 L6,18"),
                    Fill = Brush.Transparent,
                };
                // The icon is nested one level deeper, so its lookup chain runs icon, host,
                // container.
                closeIcon.SetBinding(Shape.StrokeProperty, new Binding("CloseButtonIconColor", source: RelativeBindingSource.TemplatedParent)
                {
                    TargetNullValue = GetStaticResource(nameScope, "TextColor", closeIcon, closeIconHost, container),
                });
                closeIcon.StrokeThickness = 1d;
                closeIcon.StrokeLineJoin = PenLineJoin.Round;
                closeIcon.StrokeLineCap = PenLineCap.Round;
                closeIconHost.Children.Add(closeIcon);
                container.Children.Add(closeIconHost);

                // With no row or column set, the title sits in row 0, column 0, beside the close
                // control.
                var titleLabel = new Label();
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: RelativeBindingSource.TemplatedParent));
                titleLabel.SetDynamicResource(VisualElement.StyleProperty, "TitleStyle");
                titleLabel.SetDynamicResource(Label.FontSizeProperty, "SmallTitleFontSize");
                container.Children.Add(titleLabel);

                var textLabel = new Label();
                // Spanning both columns gives the body text the full width below the title and
                // close control.
                Grid.SetRow(textLabel, 1);
                Grid.SetColumnSpan(textLabel, 2);
                textLabel.SetBinding(Label.TextProperty, new Binding("Text", source: RelativeBindingSource.TemplatedParent));
                textLabel.SetDynamicResource(VisualElement.StyleProperty, "SubTitleStyle");
                textLabel.SetDynamicResource(Label.FontSizeProperty, "LargeFontSize");
                container.Children.Add(textLabel);

                return container;
            }

            private object GetStaticResource(INameScope nameScope, string key, params object[] parents)
            {
                // Static resource lookup walks the parents in order, so the element-specific chain
                // passed in goes first and the outer parentValues (the dictionary) follow; with
                // closeLabel and container, values holds three entries in that order.
                var values = new object[parents.Length + parentValues.Length];
                Array.Copy(parents, 0, values, 0, parents.Length);
                Array.Copy(parentValues, 0, values, parents.Length, parentValues.Length);

                // One provider carries the combined parent chain, the name scope and root, and is
                // registered under all three service types that StaticResourceExtension queries.
                var target = new SimpleValueTargetProvider(values, null, new INameScope[] { nameScope }, root);
                var serviceProvider = new XamlServiceProvider();
                serviceProvider.Add(typeof(IProvideValueTarget), target);
                serviceProvider.Add(typeof(IReferenceProvider), target);
                serviceProvider.Add(typeof(IRootObjectProvider), target);

                // The value is resolved once when this runs, so later changes to the resource do
                // not reach these elements, unlike the SetDynamicResource calls above.
                return new StaticResourceExtension { Key = key }.ProvideValue(serviceProvider);
            }
        }
    }
}
