/*
 * Binding converter that returns the negation of its bool input.
 */
using System;
using System.Globalization;

namespace Waiter.Mobile.Core.UI.ValueConverters
{
    public class InvertBool : MvvmCross.Converters.MvxValueConverter<bool, bool>
    {
        protected override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value;
        }
    }
}
