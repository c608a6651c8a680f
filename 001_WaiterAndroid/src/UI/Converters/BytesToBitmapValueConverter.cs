/*
 * Turns an encoded image byte array into an Android Bitmap for binding, decoding the whole array
 * from offset 0; a null array gives null.
 */
using System;
using Android.Graphics;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Converters
{
    public class BytesToBitmapValueConverter : MvxValueConverter<byte[], Bitmap>
    {
        protected override Bitmap Convert(byte[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                return BitmapFactory.DecodeByteArray(value, 0, value.Length);
            }
            
            return null;
        }
    }
}
