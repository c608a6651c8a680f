// Stand-in for MvvmCross (not served here): converts a bound value between the view model and the view.
using System.Globalization;

namespace MvvmCross.Converters;

public interface IMvxValueConverter
{
    object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture);

    object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture);
}
