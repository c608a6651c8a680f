/*
 * True for any string with at least one character, spaces included; null and "" give false.
 */
using System;
using System.Globalization;

namespace Waiter.Mobile.Core.UI.ValueConverters
{
    public class IsStringEmptyInvert : MvvmCross.Converters.MvxValueConverter<string?, bool>
    {
        protected override bool Convert(string? value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
