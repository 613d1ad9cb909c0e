/*
 * Builds the visual tree of a modal popup in code and returns it as a data template's root
 * element. It holds a bordered panel with three rows: a title with a close control, the templated
 * content, and one primary action button. Most values come from the templated parent through
 * TemplatedBinding, so the popup's own properties drive the text, colours, commands and
 * visibility. Styles and spacing are dynamic resources. Converters and fallback colours are looked
 * up once by FindStaticResource while the tree is built.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;

namespace UXDivers.Popups.Maui.Controls
{
    public partial class PopupStyles : ResourceDictionary
    {
        private sealed partial class ActionModalPopupTemplate
        {
            /// <summary>
            /// A new, independent tree is created on each call. It fails with KeyNotFoundException
            /// if any converter or colour resource it needs cannot be found.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var rootGrid = new Grid();
                rootGrid.IgnoreSafeArea = true;
                var idiom = DeviceInfo.Idiom;
                // On phones the popup sits at the bottom of the screen, and on tablets and
                // desktops it is centred. Any other idiom, such as Watch or TV, keeps the grid's
                // default vertical options.
                if (idiom == DeviceIdiom.Phone)
                    rootGrid.VerticalOptions = LayoutOptions.End;
                else if (idiom == DeviceIdiom.Tablet || idiom == DeviceIdiom.Desktop)
                    rootGrid.VerticalOptions = LayoutOptions.Center;
                rootGrid.HorizontalOptions = LayoutOptions.Center;
                // Row 0 holds the title and close controls, row 1 holds the content, and row 2
                // holds the action button. Auto heights make the popup size to what it contains.
                rootGrid.RowDefinitions = new RowDefinitionCollection(
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto));
                rootGrid.SetDynamicResource(Grid.RowSpacingProperty, "SpacingMedium");
                rootGrid.SetDynamicResource(Layout.PaddingProperty, "PopupAirSpacing");

                var border = new Border();
                border.SetBinding(VisualElement.BackgroundProperty, TemplatedBinding("PopupBackground"));
                border.SetBinding(Border.StrokeProperty, TemplatedBinding("PopupBorderBrush"));
                var cornerRadiusBinding = TemplatedBinding("PopupCornerRadius");
                cornerRadiusBinding.Converter = (IValueConverter)FindStaticResource("PopupCornerRadiusToStrokeShapeConverter");
                border.SetBinding(Border.StrokeShapeProperty, cornerRadiusBinding);
                border.SetBinding(Border.StrokeThicknessProperty, TemplatedBinding("PopupBorderThickness"));
                // The negative margin pushes the border 24 units past the grid's edges on every
                // side. The border sits behind the padded children because it is added first.
                Grid.SetRowSpan(border, 4);
                border.Margin = new Thickness(-24d);
                border.HorizontalOptions = LayoutOptions.Fill;
                rootGrid.Children.Add(border);

                var titleLabel = new Label();
                titleLabel.SetBinding(Label.TextProperty, TemplatedBinding("Title"));
                titleLabel.SetDynamicResource(VisualElement.StyleProperty, "TitleStyle");
                titleLabel.SetDynamicResource(Label.FontSizeProperty, "SmallTitleFontSize");
                titleLabel.HorizontalTextAlignment = TextAlignment.Center;
                // The title has no row set, so it lands in row 0 alongside the close controls.
                rootGrid.Children.Add(titleLabel);

                var closeLabel = new Label();
                var closeLabelVisibleBinding = TemplatedBinding("CloseButtonIconText");
                closeLabelVisibleBinding.Converter = (IValueConverter)FindStaticResource("IsNotEmptyStringConverter");
                // The text close label and the drawn close icon both read CloseButtonIconText.
                // Each passes it through a different converter to decide whether it shows, and
                // both run CloseButtonCommand when tapped.
                closeLabel.SetBinding(VisualElement.IsVisibleProperty, closeLabelVisibleBinding);
                closeLabel.SetDynamicResource(VisualElement.StyleProperty, "CloseButtonStyle");
                closeLabel.SetBinding(Label.TextProperty, TemplatedBinding("CloseButtonIconText"));
                var closeLabelColorBinding = TemplatedBinding("CloseButtonIconColor");
                // When CloseButtonIconColor is null, the TextColor resource is used instead. That
                // resource is resolved now, so a later change to it is not picked up.
                closeLabelColorBinding.TargetNullValue = FindStaticResource("TextColor");
                closeLabel.SetBinding(Label.TextColorProperty, closeLabelColorBinding);
                var closeLabelTap = new TapGestureRecognizer();
                closeLabelTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplatedBinding("CloseButtonCommand"));
                closeLabel.GestureRecognizers.Add(closeLabelTap);
                rootGrid.Children.Add(closeLabel);

                var closeIconGrid = new Grid();
                var closeIconVisibleBinding = TemplatedBinding("CloseButtonIconText");
                closeIconVisibleBinding.Converter = (IValueConverter)FindStaticResource("IsEmptyStringConverter");
                closeIconGrid.SetBinding(VisualElement.IsVisibleProperty, closeIconVisibleBinding);
                closeIconGrid.HorizontalOptions = LayoutOptions.End;
                var closeIconTap = new TapGestureRecognizer();
                closeIconTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplatedBinding("CloseButtonCommand"));
                closeIconGrid.GestureRecognizers.Add(closeIconTap);

                var closeIconPath = new Microsoft.Maui.Controls.Shapes.Path();
                closeIconPath.WidthRequest = 24d;
                closeIconPath.HeightRequest = 24d;
                // The geometry draws two diagonal strokes that cross inside the 24 by 24 box. With
                // a transparent fill, only the bound stroke colour is visible.
                closeIconPath.SetValue(Microsoft.Maui.Controls.Shapes.Path.DataProperty, new PathGeometryConverter().ConvertFromInvariantString("M6,6 L18,18 M18,6 L6,18"));
                closeIconPath.Fill = Brush.Transparent;
                var closeIconColorBinding = TemplatedBinding("CloseButtonIconColor");
                closeIconColorBinding.TargetNullValue = FindStaticResource("TextColor");
                closeIconPath.SetBinding(Shape.StrokeProperty, closeIconColorBinding);
                closeIconPath.StrokeThickness = 1d;
                closeIconPath.StrokeLineJoin = PenLineJoin.Round;
                closeIconPath.StrokeLineCap = PenLineCap.Round;
                closeIconGrid.Children.Add(closeIconPath);
                rootGrid.Children.Add(closeIconGrid);

                // The popup's own content is shown here, in the middle row.
                var contentPresenter = new ContentPresenter();
                Grid.SetRow(contentPresenter, 1);
                rootGrid.Children.Add(contentPresenter);

                var actionButton = new Button();
                Grid.SetRow(actionButton, 2);
                actionButton.SetDynamicResource(VisualElement.StyleProperty, "PrimaryActionButtonStyle");
                actionButton.SetBinding(Button.TextProperty, TemplatedBinding("ActionButtonText"));
                actionButton.SetBinding(Button.CommandProperty, TemplatedBinding("ActionButtonCommand"));
                // The button's visibility follows ShowActionButton. Its row collapses when it is
                // hidden because the row height is Auto.
                actionButton.SetBinding(VisualElement.IsVisibleProperty, TemplatedBinding("ShowActionButton"));
                rootGrid.Children.Add(actionButton);

                return rootGrid;
            }

            /// <summary>
            /// Every binding made here reads from the control the template is applied to, not from
            /// the BindingContext.
            /// </summary>
            private static Binding TemplatedBinding(string path)
            {
                return new Binding(path, source: RelativeBindingSource.TemplatedParent);
            }

            /// <summary>
            /// The lookup checks `root` first, so its entries win over application-level resources
            /// with the same key. If Application.Current is null, only `root` is searched.
            /// </summary>
            private object FindStaticResource(string key)
            {
                if (root.TryGetValue(key, out var value))
                    return value;
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
