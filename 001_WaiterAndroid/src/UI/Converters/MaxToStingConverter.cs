/*
 * Formats an int as the localized Translate.masx label, a colon and the number, so 5 becomes that
 * label followed by ":5".
 */
using System;
using Waiter.Shared.Resources;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Converters
{
    public class MaxToStingConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Translate.masx + ":" + value;
        }
    }
}
