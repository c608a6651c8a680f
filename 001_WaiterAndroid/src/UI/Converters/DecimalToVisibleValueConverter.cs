/*
 * Gives true only for decimals above zero, so 0 and negative amounts both bind as false.
 */
using System;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Converters
{
    public class DecimalToVisibleValueConverter : MvxValueConverter<decimal, bool>
    {
        protected override bool Convert(decimal value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value > 0;
        }
    }
}
