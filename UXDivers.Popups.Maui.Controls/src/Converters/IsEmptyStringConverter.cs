using System.Globalization;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Converts a string to whether it is empty; a null string counts as empty.
/// </summary>
public sealed class IsEmptyStringConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => string.IsNullOrEmpty(value as string);

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
