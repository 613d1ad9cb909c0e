/*
 * Builds, in code, the visual tree of a popup template with a title, a message and up to two
 * action buttons, and returns its root grid. A Grid with two auto-sized rows holds a rounded card
 * behind everything, the centred title and message in row 0, and a two-column button row in row 1.
 * Content, commands, visibility and card appearance come from properties of the templated control
 * through TemplatedBinding. Spacing, margins and styles are dynamic resources, so they follow
 * later resource changes.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace UXDivers.Popups.Maui.Controls;

public partial class PopupStyles : ResourceDictionary
{
	private sealed partial class SimpleActionPopupTemplate
	{
		internal object LoadDataTemplate()
		{
			var root = new Grid
			{
				WidthRequest = DeviceInfo.Idiom == DeviceIdiom.Tablet || DeviceInfo.Idiom == DeviceIdiom.Desktop ? 400d : -1d,
				VerticalOptions = LayoutOptions.Center,
				RowDefinitions =
				{
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto)
				}
			};
			root.SetDynamicResource(View.MarginProperty, "AirSpacing");
			root.SetDynamicResource(Grid.RowSpacingProperty, "SpacingSmall");
			root.SetDynamicResource(Layout.PaddingProperty, "PopupAirSpacing");

			// The -24 margin pulls the card 24 units past each edge of its cell, so its background
			// can reach into the padding set on the root grid.
			var card = new Border
			{
				Margin = new Thickness(-24d)
			};
			card.SetBinding(VisualElement.BackgroundProperty, TemplatedBinding("PopupBackground"));
			card.SetBinding(Border.StrokeProperty, TemplatedBinding("PopupBorderBrush"));
			// The corner radius value is turned into a stroke shape by a converter looked up by
			// key in this.root.
			card.SetBinding(Border.StrokeShapeProperty, new Binding(
				"PopupCornerRadius",
				converter: (IValueConverter)this.root["PopupCornerRadiusToStrokeShapeConverter"],
				source: RelativeBindingSource.TemplatedParent));
			card.SetBinding(Border.StrokeThicknessProperty, TemplatedBinding("PopupBorderThickness"));
			// Spanning both rows and being added first keeps the card behind the texts and
			// buttons.
			Grid.SetRowSpan(card, 2);
			root.Children.Add(card);

			var texts = new VerticalStackLayout
			{
				Spacing = 4d
			};
			texts.SetDynamicResource(View.MarginProperty, "HorizontalAirSpacing");

			var title = new Label
			{
				HorizontalTextAlignment = TextAlignment.Center
			};
			title.SetBinding(Label.TextProperty, TemplatedBinding("Title"));
			title.SetDynamicResource(VisualElement.StyleProperty, "MainTitleStyle");
			texts.Children.Add(title);

			var text = new Label
			{
				HorizontalTextAlignment = TextAlignment.Center
			};
			text.SetBinding(Label.TextProperty, TemplatedBinding("Text"));
			text.SetDynamicResource(VisualElement.StyleProperty, "MainSubTitleStyle");
			texts.Children.Add(text);
			root.Children.Add(texts);

			var buttons = new Grid
			{
				ColumnDefinitions =
				{
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(GridLength.Star)
				}
			};
			// Row 1 puts the buttons below the texts.
			Grid.SetRow(buttons, 1);
			buttons.SetDynamicResource(Grid.ColumnSpacingProperty, "SpacingMedium");

			var secondaryButton = new Button();
			secondaryButton.SetDynamicResource(VisualElement.StyleProperty, "SecondaryActionButtonStyle");
			secondaryButton.SetBinding(Button.TextProperty, TemplatedBinding("SecondaryActionButtonText"));
			secondaryButton.SetBinding(Button.CommandProperty, TemplatedBinding("SecondaryActionButtonCommand"));
			secondaryButton.SetBinding(VisualElement.IsVisibleProperty, TemplatedBinding("ShowSecondaryActionButton"));
			buttons.Children.Add(secondaryButton);

			var primaryButton = new Button();
			// The secondary button stays in column 0 by default, so the primary action sits on the
			// right.
			Grid.SetColumn(primaryButton, 1);
			primaryButton.SetDynamicResource(VisualElement.StyleProperty, "PrimaryActionButtonStyle");
			primaryButton.SetBinding(Button.TextProperty, TemplatedBinding("ActionButtonText"));
			primaryButton.SetBinding(Button.CommandProperty, TemplatedBinding("ActionButtonCommand"));
			primaryButton.SetBinding(VisualElement.IsVisibleProperty, TemplatedBinding("ShowActionButton"));
			buttons.Children.Add(primaryButton);

			root.Children.Add(buttons);
			return root;
		}

		/// <summary>
		/// Binds path to a property of the control this template is applied to.
		/// </summary>
		private static Binding TemplatedBinding(string path)
		{
			return new Binding(path, source: RelativeBindingSource.TemplatedParent);
		}
	}
}
