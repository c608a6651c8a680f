/*
 * Reverses the usual visibility mapping: false shows the view and true hides it as Invisible,
 * which still reserves its layout space.
 */
using System;
using Android.Views;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Converters
{
    public class VisibleInvisibleInvertConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!value)
            {
                return ViewStates.Visible;
            }

            return ViewStates.Invisible;
        }
    }
}
