using System.Globalization;
using Microsoft.Maui.Controls.Shapes;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Converts a popup's corner radius to the rounded-rectangle stroke shape of its border.
/// </summary>
public sealed class PopupCornerRadiusToStrokeShapeConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => new RoundRectangle { CornerRadius = value is CornerRadius cornerRadius ? cornerRadius : default };

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
