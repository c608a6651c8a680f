/*
 * Binding converter that picks the checked icon for a scanned item (true) and the not-checked icon
 * otherwise.
 */
using System;
using MvvmCross.Converters;

namespace WaiterAndroid.UI.Pages.ScanMarkingCodePage;

public class ScannedToDrawableIdConverter : MvxValueConverter<bool, int>
{
    protected override int Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value ? Resource.Drawable.icon_checked : Resource.Drawable.icon_not_checked;
    }
}
