/*
 * Gives true for any nonzero int, negatives included, and false only for 0, for binding as a
 * visibility flag.
 */
using System;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Converters
{
    public class IntToVisibleConverter : MvxValueConverter<int, bool>
    {
        protected override bool Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value != 0;
        }
    }
}
