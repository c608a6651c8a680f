/*
 * Picks one of two color resources by a boolean for MvvmCross bindings and resolves it through the
 * current activity.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Android.Graphics;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Converters;
using WaiterAndroid.Extensions;

namespace WaiterAndroid.UI.Converters.ColorConverters
{
    public class BoolToColorConverter : MvxValueConverter<bool, Color?>
    {
        private readonly int _colorForTrue;
        private readonly int _colorForFalse;

        public BoolToColorConverter(int colorForTrue, int colorForFalse)
        {
            _colorForTrue = colorForTrue;
            _colorForFalse = colorForFalse;
        }

        /// <summary>
        /// This constructor is hidden from editors and passes 0 for both resources, so a converter
        /// built this way resolves resource id 0 for either value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public BoolToColorConverter()
            : this(0, 0)
        {
        }

        protected override Color? Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without a current activity there is no context to resolve resources from, so the
            // binding receives null.
            if (Platform.CurrentActivity == null)
            {
                return null;
            }
            else
            {
                return value
                    ? Platform.CurrentActivity.CompatGetColor(_colorForTrue)
                    : Platform.CurrentActivity.CompatGetColor(_colorForFalse);
            }
        }
    }
}
