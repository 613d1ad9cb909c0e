/*
 * Builds the notice popup's visual tree in code: a two-column grid with a bordered background
 * spanning both columns, an icon in the first column and a title in the second. Most values come
 * through bindings to the templated parent or through dynamic resources, so the tree follows later
 * changes to the parent's properties or to resources. Each call of LoadDataTemplate builds a new
 * grid and returns it.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace UXDivers.Popups.Maui.Controls;

public partial class PopupStyles
{
    private sealed partial class NoticePopupTemplate
    {
        internal object LoadDataTemplate()
        {
            // Every binding below uses this source, so it reads properties of the control the
            // template is applied to, not of its BindingContext.
            var templatedParent = RelativeBindingSource.TemplatedParent;

            var grid = new Grid();
            grid.SetDynamicResource(View.MarginProperty, "AirSpacingSmallTop");
            // The Auto column is as wide as the icon, and the Star column takes the remaining
            // width for the title.
            grid.ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star));
            grid.SetDynamicResource(Grid.ColumnSpacingProperty, "SpacingSmall");
            grid.Padding = new Thickness(24, 16);
            grid.SetBinding(View.VerticalOptionsProperty, new Binding("VerticalPosition",
                converter: (IValueConverter)root["PopupVerticalPositionToLayoutOptionsConverter"],
                source: templatedParent));
            grid.HorizontalOptions = LayoutOptions.Center;
            grid.IgnoreSafeArea = true;

            // It is added as the first child, so it is drawn beneath the icon and title.
            var background = new Border();
            background.SetBinding(VisualElement.BackgroundProperty, new Binding("PopupBackground", source: templatedParent));
            background.SetBinding(Border.StrokeProperty, new Binding("PopupBorderBrush", source: templatedParent));
            background.SetBinding(Border.StrokeShapeProperty, new Binding("PopupCornerRadius",
                converter: (IValueConverter)root["PopupCornerRadiusToStrokeShapeConverter"],
                source: templatedParent));
            background.SetBinding(Border.StrokeThicknessProperty, new Binding("PopupBorderThickness", source: templatedParent));
            // These negative margins match the grid's 24 by 16 padding, so the border covers the
            // padding area as well as the content.
            background.Margin = new Thickness(-24, -16);
            Grid.SetColumnSpan(background, 2);
            grid.Children.Add(background);

            var iconLabel = new Label();
            // This label and the grid below both sit in column 0, and each gets its visibility
            // from IconText through a different converter.
            iconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IconText",
                converter: (IValueConverter)root["IsNotEmptyStringConverter"],
                source: templatedParent));
            iconLabel.SetBinding(Label.TextProperty, new Binding("IconText", source: templatedParent));
            iconLabel.SetBinding(Label.TextColorProperty, new Binding("IconColor", source: templatedParent));
            iconLabel.SetDynamicResource(Label.FontFamilyProperty, "IconsFontFamily");
            iconLabel.HorizontalOptions = LayoutOptions.Center;
            iconLabel.VerticalOptions = LayoutOptions.Center;
            // Gives a size of 20 on phones and 26 on tablets and desktops.
            iconLabel.FontSize = new OnIdiom<double> { Phone = 20, Tablet = 26, Desktop = 26 };
            grid.Children.Add(iconLabel);

            var defaultIcon = new Grid();
            defaultIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IconText",
                converter: (IValueConverter)root["IsEmptyStringConverter"],
                source: templatedParent));
            defaultIcon.HorizontalOptions = LayoutOptions.Center;
            defaultIcon.VerticalOptions = LayoutOptions.Center;

            var checkPath = new Microsoft.Maui.Controls.Shapes.Path();
            checkPath.WidthRequest = 24;
            checkPath.HeightRequest = 24;
            // On a 24 by 24 canvas, the two arcs draw a circle of radius 10 centred at 12,12, and
            // the two lines that follow draw a mark inside it.
            checkPath.Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString("M12,2 A10,10 0 1,1 12,22 A10,10 0 1,1 12,2 M8,12.5 L11.5,16 L16.5,9.5");
            // With a transparent fill, only the stroke is drawn, and its colour comes from the
            // IconColor binding.
            checkPath.Fill = Brush.Transparent;
            checkPath.SetBinding(Shape.StrokeProperty, new Binding("IconColor", source: templatedParent));
            checkPath.StrokeThickness = 1.0;
            checkPath.StrokeLineJoin = PenLineJoin.Round;
            checkPath.StrokeLineCap = PenLineCap.Round;
            defaultIcon.Children.Add(checkPath);
            grid.Children.Add(defaultIcon);

            var titleLabel = new Label();
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: templatedParent));
            titleLabel.SetDynamicResource(VisualElement.StyleProperty, "TitleStyle");
            titleLabel.VerticalTextAlignment = TextAlignment.Center;
            grid.Children.Add(titleLabel);

            return grid;
        }
    }
}
