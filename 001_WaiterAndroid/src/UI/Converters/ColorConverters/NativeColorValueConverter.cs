/*
 * Converts a System.Drawing color into the equivalent Android color, copying red, green, blue and
 * alpha unchanged. The Color alias makes the input the System.Drawing type.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Color = System.Drawing.Color;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Converters.ColorConverters
{
    public class NativeColorValueConverter : MvxValueConverter<Color, Android.Graphics.Color>
    {
        protected override Android.Graphics.Color Convert(Color color, Type targetType, object parameter, CultureInfo culture)
        {
            return new Android.Graphics.Color(color.R, color.G, color.B, color.A);
        }
    }
}
