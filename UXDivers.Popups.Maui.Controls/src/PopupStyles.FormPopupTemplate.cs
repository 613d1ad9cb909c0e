/*
 * Builds, in code, the visual tree for a form-style popup: a four-row grid holding a title and
 * text header, a list of form items, a main action button, and a secondary text-and-link line,
 * with a bordered card drawn behind all rows. Every content value is bound to the templated
 * parent, so the grid is meant to be applied as a control template to a popup that exposes
 * properties such as Title, Items and ActionButtonCommand. Spacing, padding and styles are dynamic
 * resources, so they follow resource changes at runtime.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace UXDivers.Popups.Maui.Controls
{
	public partial class PopupStyles : ResourceDictionary
	{
		private Grid CreateFormPopupTemplate()
		{
			// Bindings read from the templated parent rather than the BindingContext, so each path
			// names a property of the popup control itself.
			Binding TemplatedBinding(string path, IValueConverter? converter = null) =>
				new Binding(path, converter: converter, source: RelativeBindingSource.TemplatedParent);

			// Checks this dictionary first and falls back to the application's resources; a value
			// that is not an IValueConverter, or a null Application.Current, yields null, leaving
			// the binding without a converter.
			IValueConverter? FindConverter(string key) =>
				(TryGetValue(key, out var value) ? value : Application.Current?.Resources[key]) as IValueConverter;

			var grid = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
				},
			};
			grid.SetDynamicResource(View.MarginProperty, "AirSpacing");
			grid.SetDynamicResource(Grid.RowSpacingProperty, "SpacingBig");
			grid.SetDynamicResource(Layout.PaddingProperty, "PopupAirSpacing");
			grid.VerticalOptions = LayoutOptions.Center;
			// A request of -1 leaves the width unconstrained on phones, while tablets and desktops
			// get a fixed 400-unit card.
			grid.WidthRequest = new OnIdiom<double> { Default = -1, Tablet = 400, Desktop = 400 };

			// Card background behind all rows
			var border = new Border();
			border.SetBinding(VisualElement.BackgroundProperty, TemplatedBinding("PopupBackground"));
			border.SetBinding(Border.StrokeProperty, TemplatedBinding("PopupBorderBrush"));
			border.SetBinding(Border.StrokeShapeProperty, TemplatedBinding("PopupCornerRadius", FindConverter("PopupCornerRadiusToStrokeShapeConverter")));
			border.SetBinding(Border.StrokeThicknessProperty, TemplatedBinding("PopupBorderThickness"));
			// Spanning all four rows makes the border one card behind the whole content rather
			// than the header alone.
			Grid.SetRowSpan(border, 4);
			// The negative margin pushes the card 24 units outward past the grid's cells on every
			// side.
			border.Margin = new Thickness(-24);
			border.HorizontalOptions = LayoutOptions.Fill;
			// Added first so it is drawn beneath every later child.
			grid.Children.Add(border);

			// Title and text
			var titleLabel = new Label();
			titleLabel.SetBinding(Label.TextProperty, TemplatedBinding("Title"));
			titleLabel.SetDynamicResource(VisualElement.StyleProperty, "MainTitleStyle");
			titleLabel.VerticalTextAlignment = TextAlignment.End;
			titleLabel.HorizontalTextAlignment = TextAlignment.Center;

			var textLabel = new Label();
			textLabel.SetBinding(Label.TextProperty, TemplatedBinding("Text"));
			textLabel.SetDynamicResource(VisualElement.StyleProperty, "MainSubTitleStyle");
			textLabel.HorizontalTextAlignment = TextAlignment.Center;

			var headerStack = new VerticalStackLayout();
			headerStack.Children.Add(titleLabel);
			headerStack.Children.Add(textLabel);
			// No row is set, so the header sits in row 0.
			grid.Children.Add(headerStack);

			// Form items
			var itemsStack = new VerticalStackLayout();
			Grid.SetRow(itemsStack, 1);
			itemsStack.SetDynamicResource(StackBase.SpacingProperty, "SpacingSmall");
			itemsStack.SetBinding(BindableLayout.ItemsSourceProperty, TemplatedBinding("Items"));
			// Both the item list and the template that renders each item come from the popup, so
			// the form's fields are defined by the control, not by this template.
			itemsStack.SetBinding(BindableLayoutProperties.FlexibleItemTemplateProperty, TemplatedBinding("ItemDataTemplate"));
			grid.Children.Add(itemsStack);

			// Main action
			var actionButton = new Button();
			Grid.SetRow(actionButton, 2);
			actionButton.SetDynamicResource(VisualElement.StyleProperty, "PrimaryActionButtonStyle");
			actionButton.SetBinding(Button.TextProperty, TemplatedBinding("ActionButtonText"));
			actionButton.SetBinding(Button.CommandProperty, TemplatedBinding("ActionButtonCommand"));
			actionButton.SetBinding(VisualElement.IsVisibleProperty, TemplatedBinding("ShowActionButton"));
			grid.Children.Add(actionButton);

			// Secondary text and link
			var secondaryStack = new HorizontalStackLayout();
			Grid.SetRow(secondaryStack, 3);
			secondaryStack.Spacing = 4;
			secondaryStack.HorizontalOptions = LayoutOptions.Center;

			var secondaryLabel = new Label();
			// The same converter drives visibility for this label and the link below, so each one
			// is hidden on its own when its bound text is empty.
			secondaryLabel.SetBinding(VisualElement.IsVisibleProperty, TemplatedBinding("SecondaryActionText", FindConverter("IsNotEmptyStringConverter")));
			secondaryLabel.SetBinding(Label.TextProperty, TemplatedBinding("SecondaryActionText"));
			secondaryLabel.SetDynamicResource(VisualElement.StyleProperty, "MainSubTitleStyle");
			secondaryStack.Children.Add(secondaryLabel);

			var linkLabel = new Label();
			linkLabel.SetBinding(VisualElement.IsVisibleProperty, TemplatedBinding("SecondaryActionLinkText", FindConverter("IsNotEmptyStringConverter")));
			linkLabel.SetBinding(Label.TextProperty, TemplatedBinding("SecondaryActionLinkText"));
			linkLabel.SetDynamicResource(VisualElement.StyleProperty, "MainSubTitleStyle");
			linkLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryColor");

			// Labels have no Command property, so the tap gesture carries the link's command.
			var linkTap = new TapGestureRecognizer();
			linkTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplatedBinding("SecondaryActionLinkCommand"));
			linkLabel.GestureRecognizers.Add(linkTap);
			secondaryStack.Children.Add(linkLabel);

			grid.Children.Add(secondaryStack);
			// Each call builds a fresh tree, so instances are never shared between popups.
			return grid;
		}
	}
}
