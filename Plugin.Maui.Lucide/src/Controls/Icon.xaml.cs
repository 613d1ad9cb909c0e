using Microsoft.Maui.Graphics;

namespace Plugin.Maui.Lucide.Controls;

/// <summary>
/// A reusable icon control that displays a single named Lucide icon.
/// </summary>
public partial class Icon : ContentView
{
	/// <summary>
	/// Bindable property for the Lucide icon name (e.g. "house", "search", "user").
	/// </summary>
	public static readonly BindableProperty NameProperty =
		BindableProperty.Create(
			nameof(Name),
			typeof(string),
			typeof(Icon),
			propertyChanged: OnNameChanged);

	/// <summary>
	/// Bindable property for the icon font size in device-independent units. Defaults to 14.
	/// </summary>
	public static readonly BindableProperty SizeProperty =
		BindableProperty.Create(
			nameof(Size),
			typeof(double),
			typeof(Icon),
			defaultValue: 14d,
			propertyChanged: OnSizeChanged);

	/// <summary>
	/// Bindable property for the icon color.
	/// </summary>
	public static readonly BindableProperty ColorProperty =
		BindableProperty.Create(
			nameof(Color),
			typeof(Color),
			typeof(Icon),
			propertyChanged: OnColorChanged);

	/// <summary>
	/// Gets or sets the Lucide icon name (e.g. "house", "search", "user").
	/// </summary>
	public string Name
	{
		get => (string)GetValue(NameProperty);
		set => SetValue(NameProperty, value);
	}

	/// <summary>
	/// Gets or sets the icon font size in device-independent units. Defaults to 14.
	/// </summary>
	public double Size
	{
		get => (double)GetValue(SizeProperty);
		set => SetValue(SizeProperty, value);
	}

	/// <summary>
	/// Gets or sets the icon color.
	/// </summary>
	public Color Color
	{
		get => (Color)GetValue(ColorProperty);
		set => SetValue(ColorProperty, value);
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Icon"/> class.
	/// </summary>
	public Icon()
	{
		// This creates IconLabel, which all three change handlers write to. Property values set by
		// a caller or from markup apply only after the constructor returns, so the label already
		// exists when the handlers run.
		InitializeComponent();
	}

	/// <summary>
	/// The name is written to the label unchanged as its text. A null name fails the pattern check,
	/// so the label keeps whatever text it showed before.
	/// </summary>
	private static void OnNameChanged(BindableObject bindable, object oldValue, object newValue)
	{
		if (bindable is Icon icon && newValue is string name)
		{
			icon.IconLabel.Text = name;
		}
	}

	/// <summary>
	/// Only a boxed double passes the check, so any other value leaves the label's current font
	/// size as it is.
	/// </summary>
	private static void OnSizeChanged(BindableObject bindable, object oldValue, object newValue)
	{
		if (bindable is Icon icon && newValue is double size)
		{
			icon.IconLabel.FontSize = size;
		}
	}

	/// <summary>
	/// A null colour fails the pattern check, so the label keeps its previous text colour.
	/// </summary>
	private static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
	{
		if (bindable is Icon icon && newValue is Color color)
		{
			icon.IconLabel.TextColor = color;
		}
	}
}
