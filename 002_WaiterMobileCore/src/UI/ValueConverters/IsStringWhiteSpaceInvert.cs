/*
 * True only when the text holds a non-whitespace character; null, "" and "   " all give false.
 */
using System;
using System.Globalization;

namespace Waiter.Mobile.Core.UI.ValueConverters
{
    public class IsStringWhiteSpaceInvert : MvvmCross.Converters.MvxValueConverter<string?, bool>
    {
        protected override bool Convert(string? value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrWhiteSpace(value);
        }
    }
}
