/*
 * Formats an int as the localized Translate.min label, a colon and the number, so 3 becomes that
 * label followed by ":3".
 */
using System;
using MvvmCross.Converters;
using Waiter.Shared.Resources;

namespace WaiterAndroid.UI.Converters
{
    public class MinToStingConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Translate.min + ":" + value;
        }
    }
}
