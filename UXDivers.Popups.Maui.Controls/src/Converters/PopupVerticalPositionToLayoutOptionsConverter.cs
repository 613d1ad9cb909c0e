using System.Globalization;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Converts a popup's <see cref="PopupVerticalPosition"/> to the vertical layout options of its
/// template: top to start, center to center, bottom to end.
/// </summary>
public sealed class PopupVerticalPositionToLayoutOptionsConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value switch
        {
            PopupVerticalPosition.Top => LayoutOptions.Start,
            PopupVerticalPosition.Bottom => LayoutOptions.End,
            _ => LayoutOptions.Center,
        };

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
