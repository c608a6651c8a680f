/*
 * Turns a clickable flag into view alpha: fully opaque 1 when clickable and 0.38 when not, which
 * dims disabled items.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Converters.ColorConverters
{
    public class ClickableToAlphaValueConverter : MvxValueConverter<bool, float>
    {
        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? 1f : 0.38f;
        }
    }
}
