// Stand-in for MvvmCross (not served here): typed base for value converters.
using System.Globalization;

namespace MvvmCross.Converters;

public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => Convert(Cast<TFrom>(value), targetType, parameter!, culture);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => ConvertBack(Cast<TTo>(value), targetType, parameter!, culture);

    protected virtual TTo? Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotSupportedException($"{GetType().Name} does not convert to the view.");

    protected virtual TFrom? ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotSupportedException($"{GetType().Name} does not convert back to the view model.");

    /// <summary>Null becomes the type's default, so an unset source reaches a value-type converter.</summary>
    private static T Cast<T>(object? value) => value switch
    {
        T typed => typed,
        null => default!,
        _ => throw new InvalidCastException($"Value {value.GetType().FullName} is not a {typeof(T).FullName}."),
    };
}
