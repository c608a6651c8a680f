/*
 * Tells a binding whether an order item's status is worth showing.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.Converters
{
    public class OrderItemStatusToVisibilityValueConverter
        : MvxValueConverter<OrderItemStatusInternal, bool>
    {
        protected override bool Convert(OrderItemStatusInternal value, Type targetType, object parameter, CultureInfo culture)
        {
            // The result is true for every status except New and Kitchen, so Cooking, Ready and
            // Served show and New does not.
            return value != OrderItemStatusInternal.New
                   && value != OrderItemStatusInternal.Kitchen;
        }
    }
}
