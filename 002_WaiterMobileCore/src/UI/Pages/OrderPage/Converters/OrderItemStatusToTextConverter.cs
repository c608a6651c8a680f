/*
 * Turns an order item's status into a lower-cased translated label for MvvmCross bindings, so the
 * order page can show how far an item has got.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Waiter.Shared.Enums;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.Converters
{
    public class OrderItemStatusToTextConverter
        : MvxValueConverter<OrderItemStatusInternal, string>
    {
        protected override string Convert(OrderItemStatusInternal value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Kitchen, Cooking, Ready and Served have a label. New and any other status fall
            // to the discard arm and give an empty string. ToLower with no arguments lowers by the
            // current culture.
            return value switch
            {
                OrderItemStatusInternal.Kitchen =>
                    Translate.on_kitchen.ToLower(),

                OrderItemStatusInternal.Cooking =>
                    Translate.preparing.ToLower(),

                OrderItemStatusInternal.Ready =>
                    Translate.ready.ToLower(),

                OrderItemStatusInternal.Served =>
                    Translate.served.ToLower(),

                _ => string.Empty
            };
        }
    }
}
