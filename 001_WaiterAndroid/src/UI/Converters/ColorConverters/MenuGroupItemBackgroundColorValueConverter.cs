/*
 * Converts a System.Drawing color into an Android color with the same red, green and blue but a
 * fixed alpha of 48 out of 255, giving a translucent background.
 */
using System;
using System.Globalization;
using System.Drawing;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Converters.ColorConverters
{
    public class MenuGroupItemBackgroundColorValueConverter : MvxValueConverter<Color, Android.Graphics.Color>
    {
        private const double _alphaPercent = 100 * 0.24;
        private const byte _alpha = 48;

        protected override Android.Graphics.Color Convert(Color value, Type targetType, object parameter, CultureInfo culture)
        {
            return new Android.Graphics.Color(value.R, value.G, value.B, _alpha);
        }
    }
}
