/*
 * True for null or ""; a string of spaces is not empty here and gives false.
 */
using System;
using System.Globalization;

namespace Waiter.Mobile.Core.UI.ValueConverters
{
    public class IsStringEmpty : MvvmCross.Converters.MvxValueConverter<string?, bool>
    {
        protected override bool Convert(string? value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
