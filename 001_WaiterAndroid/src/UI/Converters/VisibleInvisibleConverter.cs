/*
 * Maps true to Visible and false to Invisible, so a hidden view still keeps its layout space,
 * unlike Gone.
 */
using System;
using Android.Views;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Converters
{
    public class VisibleInvisibleConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!value)
            {
                return ViewStates.Invisible;
            }

            return ViewStates.Visible;
        }
    }
}
