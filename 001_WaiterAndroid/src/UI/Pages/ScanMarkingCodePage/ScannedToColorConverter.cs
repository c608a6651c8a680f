/*
 * Binding converter that turns a scanned flag into a tag background color: the success color when
 * true and the danger color when false, both resolved through the current activity.
 */
using System;
using Android.Graphics;
using Android.Util;
using MvvmCross.Converters;
using Microsoft.Maui.ApplicationModel;
using WaiterAndroid.Extensions;

namespace WaiterAndroid.UI.Pages.ScanMarkingCodePage;

public class ScannedToColorConverter : MvxValueConverter<bool, Color?>
{
    protected override Color? Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value ? Platform.CurrentActivity.CompatGetColor(Resource.Color.bg_tag_success) : Platform.CurrentActivity.CompatGetColor(Resource.Color.bg_tag_danger);
    }
}
