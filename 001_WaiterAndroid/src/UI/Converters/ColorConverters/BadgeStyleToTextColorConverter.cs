/*
 * Maps a badge style to its text color for MvvmCross bindings, resolving a color resource through
 * the current activity. Default uses the on-primary-container color and Inverse uses the normal
 * color. Without a current activity the result is null, and any other style throws.
 */
using System;
using System.Globalization;
using Android.Graphics;
using AndroidX.AppCompat.App;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Converters;
using Waiter.Mobile.Core.UI;
using WaiterAndroid.Extensions;

namespace WaiterAndroid.UI.Converters.ColorConverters
{
    public class BadgeStyleToTextColorConverter : MvxValueConverter<BadgeStyle, Color?>
    {
        protected override Color? Convert(BadgeStyle badgeStyle, Type targetType, object parameter, CultureInfo culture)
        {
            return badgeStyle switch
            {
                BadgeStyle.Default => Platform.CurrentActivity?.CompatGetColor(Resource.Color.colorOnPrimaryContainer),
                BadgeStyle.Inverse => Platform.CurrentActivity?.CompatGetColor(Resource.Color.colorNormal),
                _ => throw new ArgumentOutOfRangeException(paramName: nameof(badgeStyle), actualValue: badgeStyle, message: "Did you forget to handle all cases?")
            };
        }
    }
}
