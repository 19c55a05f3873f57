// Stand-in for HanumanInstitute.Apps' VersionConverter.
using System.Globalization;
using Avalonia.Data.Converters;

namespace HanumanInstitute.Apps;

/// <summary>Shows a <see cref="Version"/> as text such as 1.0.0.</summary>
public class VersionConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is Version v ? v.ToString(3) : value?.ToString();

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
