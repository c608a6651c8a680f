/*
 * Two-way converter between an int and its text; both directions use the current culture rather
 * than the culture argument.
 */
using System;
using System.Globalization;

namespace Waiter.Mobile.Core.UI.ValueConverters
{
    public class IntToString : MvvmCross.Converters.MvxValueConverter<int, string?>
    {
        protected override string? Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString();
        }

        protected override int ConvertBack(string? value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or blank text gives 0. Any other text goes to int.Parse, which throws on input
            // such as "12a".
            if (!String.IsNullOrWhiteSpace(value))
            {
                return int.Parse(value);
            }

            return 0;
        }
    }
}
