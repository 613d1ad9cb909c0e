/*
 * Builds in code the visual tree of the option sheet popup template. The tree is a two-row grid: a
 * background border spanning both rows, the title and close controls in row 0, and a scrollable
 * list of option groups in row 1. Popup values reach it through TemplateBinding, which binds to
 * the templated parent, and through dynamic resources. Each group comes from
 * LoadOptionSheetGroupTemplate, which lists the group's options with the popup's ItemDataTemplate.
 * The converters and TextColor are read from this dictionary's indexer, so those keys must exist
 * before these methods run.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Path = Microsoft.Maui.Controls.Shapes.Path;

namespace UXDivers.Popups.Maui.Controls;

public partial class PopupStyles : ResourceDictionary
{
    /// <summary>
    /// Builds the content of the option sheet popup template.
    /// </summary>
    object LoadOptionSheetPopupTemplate()
    {
        // A width of -1 leaves the width unset on phones, where the sheet sits at the bottom.
        // Tablets and desktops get a fixed 400-unit sheet, centered vertically. Row 0 holds the
        // header and row 1 the groups, and both rows size to their content.
        var layout = new Grid
        {
            IgnoreSafeArea = true,
            WidthRequest = new OnIdiom<double> { Default = -1, Tablet = 400, Desktop = 400 },
            VerticalOptions = new OnIdiom<LayoutOptions> { Default = LayoutOptions.End, Tablet = LayoutOptions.Center, Desktop = LayoutOptions.Center },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
            },
        };
        layout.SetDynamicResource(Grid.RowSpacingProperty, "SpacingMedium");
        layout.SetDynamicResource(Layout.PaddingProperty, "PopupAirSpacing");

        // Popup background
        var background = new Border
        {
            Margin = new Thickness(-24),
            HorizontalOptions = LayoutOptions.Fill,
        };
        // Every popup appearance property is bound to the templated parent, so changes on the
        // popup update the border live.
        background.SetBinding(VisualElement.BackgroundProperty, TemplateBinding("PopupBackground"));
        background.SetBinding(Border.StrokeProperty, TemplateBinding("PopupBorderBrush"));
        // The corner radius value passes through a dictionary converter to become a stroke shape.
        // The indexer lookup throws if that key is absent.
        background.SetBinding(Border.StrokeShapeProperty, TemplateBinding("PopupCornerRadius", (IValueConverter)this["PopupCornerRadiusToStrokeShapeConverter"]));
        background.SetBinding(Border.StrokeThicknessProperty, TemplateBinding("PopupBorderThickness"));
        // The border spans both rows and is added first, so it is drawn beneath the header and the
        // list. Its -24 margin pushes it 24 units past the grid's content edge on each side.
        Grid.SetRowSpan(background, 2);
        layout.Children.Add(background);

        // Title
        var title = new Label
        {
            HorizontalTextAlignment = TextAlignment.Center,
        };
        title.SetBinding(Label.TextProperty, TemplateBinding("Title"));
        title.SetDynamicResource(VisualElement.StyleProperty, "TitleStyle");
        title.SetDynamicResource(Label.FontSizeProperty, "SmallTitleFontSize");
        // No row is set, so the title and both close variants share row 0.
        layout.Children.Add(title);

        // Close button shown as a text glyph
        var closeLabel = new Label();
        // This label and the drawn cross use opposite converters on the same text. With
        // CloseButtonIconText "" the label hides and the cross shows; with any text the glyph
        // shows instead.
        closeLabel.SetBinding(VisualElement.IsVisibleProperty, TemplateBinding("CloseButtonIconText", (IValueConverter)this["IsNotEmptyStringConverter"]));
        closeLabel.SetDynamicResource(VisualElement.StyleProperty, "CloseButtonStyle");
        closeLabel.SetBinding(Label.TextProperty, TemplateBinding("CloseButtonIconText"));
        var closeLabelColor = TemplateBinding("CloseButtonIconColor");
        // Used when CloseButtonIconColor is null. The color is read once when the template is
        // built, not as a dynamic resource.
        closeLabelColor.TargetNullValue = this["TextColor"];
        closeLabel.SetBinding(Label.TextColorProperty, closeLabelColor);
        var closeLabelTap = new TapGestureRecognizer();
        closeLabelTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplateBinding("CloseButtonCommand"));
        closeLabel.GestureRecognizers.Add(closeLabelTap);
        layout.Children.Add(closeLabel);

        // Close button drawn as a cross when no glyph is given
        var closeButton = new Grid
        {
            HorizontalOptions = LayoutOptions.End,
        };
        closeButton.SetBinding(VisualElement.IsVisibleProperty, TemplateBinding("CloseButtonIconText", (IValueConverter)this["IsEmptyStringConverter"]));
        var closeButtonTap = new TapGestureRecognizer();
        // Both close variants bind the same command, so tapping either one runs
        // CloseButtonCommand.
        closeButtonTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplateBinding("CloseButtonCommand"));
        closeButton.GestureRecognizers.Add(closeButtonTap);

        // The path draws two strokes, (6,6)→(18,18) and (18,6)→(6,18), forming an X centered in
        // the 24×24 box.
        var closeIcon = new Path
        {
            WidthRequest = 24,
            HeightRequest = 24,
            Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString("M6,6 L18,18 M18,6 L6,18")!,
            Fill = Brush.Transparent,
            StrokeThickness = 1,
            StrokeLineJoin = PenLineJoin.Round,
            StrokeLineCap = PenLineCap.Round,
        };
        var closeIconColor = TemplateBinding("CloseButtonIconColor");
        closeIconColor.TargetNullValue = this["TextColor"];
        closeIcon.SetBinding(Shape.StrokeProperty, closeIconColor);
        closeButton.Children.Add(closeIcon);
        layout.Children.Add(closeButton);

        // Option groups
        var scrollView = new ScrollView
        {
            VerticalScrollBarVisibility = new OnIdiom<ScrollBarVisibility> { Default = ScrollBarVisibility.Never, Desktop = ScrollBarVisibility.Default },
            MaximumHeightRequest = new OnIdiom<double> { Default = 600, Tablet = 800, Desktop = 800 },
            Margin = new OnIdiom<Thickness> { Default = 0, Desktop = new Thickness(0, 0, -15, 0) },
            Padding = new OnIdiom<Thickness> { Default = 0, Desktop = new Thickness(0, 0, 15, 0) },
        };
        // On desktop, the -15 right margin paired with 15 right padding keeps the content width
        // unchanged and gives the scrollbar room. Height is capped at 600 on phones and 800
        // elsewhere.
        Grid.SetRow(scrollView, 1);

        var groupsLayout = new VerticalStackLayout();
        groupsLayout.SetBinding(BindableLayout.ItemsSourceProperty, TemplateBinding("Groups"));
        groupsLayout.SetDynamicResource(StackBase.SpacingProperty, "SpacingMedium");
        // The factory runs once per item in Groups, producing one stacked options list per group.
        BindableLayout.SetItemTemplate(groupsLayout, new DataTemplate(LoadOptionSheetGroupTemplate));

        scrollView.Content = groupsLayout;
        layout.Children.Add(scrollView);

        return layout;
    }

    /// <summary>
    /// Builds the content of one option group: a group is a collection of options, stacked
    /// vertically, each made by the popup's ItemDataTemplate.
    /// </summary>
    object LoadOptionSheetGroupTemplate()
    {
        var options = new VerticalStackLayout();
        // SelfPath binds to the group item itself, so each group must be enumerable to supply its
        // options.
        options.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(Binding.SelfPath));
        options.SetBinding(BindableLayoutProperties.FlexibleItemTemplateProperty, TemplateBinding("ItemDataTemplate"));
        return options;
    }

    /// <summary>
    /// Passing no converter leaves the value unconverted.
    /// </summary>
    static Binding TemplateBinding(string path, IValueConverter? converter = null)
        => new(path, converter: converter, source: RelativeBindingSource.TemplatedParent);
}
