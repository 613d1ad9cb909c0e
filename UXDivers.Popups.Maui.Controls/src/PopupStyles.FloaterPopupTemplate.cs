/*
 * Builds, in code, the visual tree for a floater-style popup template and returns its root grid.
 * LoadFloaterPopupTemplate looks up converters in this dictionary or the application resources,
 * sizes parts of the layout by device idiom, and binds each element to properties of the templated
 * parent such as PopupBackground, IconText, Title and Text. The root grid holds a border behind
 * two columns: an icon cell that shows either a font glyph or a drawn fallback shape, and a stack
 * with the title and body text. Spacing, margins and text styles come from dynamic resources, so
 * they follow later changes to those keys.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;

namespace UXDivers.Popups.Maui.Controls
{
    public partial class PopupStyles : ResourceDictionary
    {
        object LoadFloaterPopupTemplate()
        {
            // Checks this dictionary first, then Application.Current.Resources, and throws
            // KeyNotFoundException if neither has the key; a value that is not an IValueConverter
            // fails at the cast.
            IValueConverter FindConverter(string key)
            {
                if (TryGetValue(key, out var value))
                    return (IValueConverter)value;
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                    return (IValueConverter)value;
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            var idiom = DeviceInfo.Idiom;
            // Tablet and Desktop count as large; Phone and any other idiom do not.
            var isLargeIdiom = idiom == DeviceIdiom.Tablet || idiom == DeviceIdiom.Desktop;

            var rootGrid = new Grid();
            // Gives the template tree its own name scope, separate from the page that hosts the
            // popup.
            NameScope.SetNameScope(rootGrid, new NameScope());
            rootGrid.IgnoreSafeArea = true;
            rootGrid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star));
            rootGrid.SetDynamicResource(View.MarginProperty, "AirSpacingSmallTop");
            rootGrid.SetDynamicResource(Grid.ColumnSpacingProperty, "SpacingSmall");
            rootGrid.Padding = new Thickness(16d);
            rootGrid.SetBinding(View.VerticalOptionsProperty, new Binding("VerticalPosition",
                converter: FindConverter("PopupVerticalPositionToLayoutOptionsConverter"),
                source: RelativeBindingSource.TemplatedParent));
            // On large idioms the popup is fixed at 400 wide; -1 leaves WidthRequest unset so it
            // sizes by layout.
            rootGrid.WidthRequest = isLargeIdiom ? 400d : -1d;

            var border = new Border();
            border.SetBinding(VisualElement.BackgroundProperty, new Binding("PopupBackground", source: RelativeBindingSource.TemplatedParent));
            border.SetBinding(Border.StrokeProperty, new Binding("PopupBorderBrush", source: RelativeBindingSource.TemplatedParent));
            border.SetBinding(Border.StrokeShapeProperty, new Binding("PopupCornerRadius",
                converter: FindConverter("PopupCornerRadiusToStrokeShapeConverter"),
                source: RelativeBindingSource.TemplatedParent));
            border.SetBinding(Border.StrokeThicknessProperty, new Binding("PopupBorderThickness", source: RelativeBindingSource.TemplatedParent));
            // The -16 margin cancels the grid's 16 padding on every side, so the border fills the
            // whole grid area. It spans both columns and is added first, so it sits behind the
            // icon and text.
            border.Margin = new Thickness(-16d);
            Grid.SetColumnSpan(border, 2);
            rootGrid.Children.Add(border);

            var iconLabel = new Label();
            // This label and defaultIconGrid share column 0; their visibility comes from the same
            // IconText through opposite converters.
            iconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IconText",
                converter: FindConverter("IsNotEmptyStringConverter"),
                source: RelativeBindingSource.TemplatedParent));
            iconLabel.SetBinding(Label.TextProperty, new Binding("IconText", source: RelativeBindingSource.TemplatedParent));
            iconLabel.SetBinding(Label.TextColorProperty, new Binding("IconColor", source: RelativeBindingSource.TemplatedParent));
            iconLabel.SetDynamicResource(Label.FontFamilyProperty, "IconsFontFamily");
            iconLabel.HorizontalOptions = LayoutOptions.Center;
            iconLabel.VerticalOptions = LayoutOptions.Center;
            // Phone gets 28 and large idioms 32; any other idiom keeps the label's default font
            // size.
            if (idiom == DeviceIdiom.Phone)
                iconLabel.FontSize = 28d;
            else if (isLargeIdiom)
                iconLabel.FontSize = 32d;
            rootGrid.Children.Add(iconLabel);

            var defaultIconGrid = new Grid();
            defaultIconGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IconText",
                converter: FindConverter("IsEmptyStringConverter"),
                source: RelativeBindingSource.TemplatedParent));
            defaultIconGrid.HorizontalOptions = LayoutOptions.Center;
            defaultIconGrid.VerticalOptions = LayoutOptions.Center;

            var checkPath = new Microsoft.Maui.Controls.Shapes.Path();
            checkPath.WidthRequest = 24d;
            checkPath.HeightRequest = 24d;
            // The geometry is a circle of radius 10 centered at (12,12), drawn as two arcs,
            // followed by an open three-point stroke inside it. It fits the 24 by 24 size set
            // above.
            checkPath.Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString("M12,2 A10,10 0 1,1 12,22 A10,10 0 1,1 12,2 M8,12.5 L11.5,16 L16.5,9.5");
            checkPath.Fill = Brush.Transparent;
            checkPath.SetBinding(Shape.StrokeProperty, new Binding("IconColor", source: RelativeBindingSource.TemplatedParent));
            checkPath.StrokeThickness = 1d;
            checkPath.StrokeLineJoin = PenLineJoin.Round;
            checkPath.StrokeLineCap = PenLineCap.Round;
            defaultIconGrid.Children.Add(checkPath);
            rootGrid.Children.Add(defaultIconGrid);

            var textStack = new VerticalStackLayout();
            // Column 1 is Star width, so the text takes whatever width the Auto icon column
            // leaves.
            Grid.SetColumn(textStack, 1);

            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: RelativeBindingSource.TemplatedParent));
            titleLabel.SetDynamicResource(VisualElement.StyleProperty, "TitleStyle");
            titleLabel.SetDynamicResource(Label.FontSizeProperty, "BaseFontSize");
            textStack.Children.Add(titleLabel);

            var textLabel = new Label();
            textLabel.SetBinding(Label.TextProperty, new Binding("Text", source: RelativeBindingSource.TemplatedParent));
            textLabel.SetDynamicResource(VisualElement.StyleProperty, "MainSubTitleStyle");
            textStack.Children.Add(textLabel);

            rootGrid.Children.Add(textStack);
            return rootGrid;
        }
    }
}
