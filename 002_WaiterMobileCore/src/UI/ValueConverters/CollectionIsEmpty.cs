/*
 * Binding converter that gives true only for a non-null collection with zero elements; null gives
 * false, so null counts as neither empty nor non-empty.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Waiter.Mobile.Core.UI.ValueConverters
{
    public class CollectionIsEmpty : MvvmCross.Converters.MvxValueConverter<ICollection?, bool>
    {
        protected override bool Convert(ICollection? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            return value.Count == 0;
        }
    }
}
