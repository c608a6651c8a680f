/*
 * Binding converter that gives true only for a non-null collection with at least one element; null
 * gives false, as an empty collection does.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Waiter.Mobile.Core.UI.ValueConverters
{
    public class AnyInCollection : MvvmCross.Converters.MvxValueConverter<ICollection?, bool>
    {
        protected override bool Convert(ICollection? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            return value.Count > 0;
        }
    }
}
