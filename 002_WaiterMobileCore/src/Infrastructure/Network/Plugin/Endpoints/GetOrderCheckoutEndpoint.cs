/*
 * Fetches an order's checkout data and picks the URL from the plugin version. Plugins that pass
 * the version check get the v1 checkout route, and all others get the older token route.
 */
using System;
using System.Net.Http;
using Waiter.Shared.Domain.OrderPaymentAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    public class GetOrderCheckoutEndpoint : PluginEndpoint<OrderCheckout>
    {
        public GetOrderCheckoutEndpoint(Guid order, Version pluginVersion)
            : base(HttpMethod.Get, GetUri(order, pluginVersion))
        {
        }

        private static string GetUri(Guid order, Version pluginVersion)
        {
            // For example, version 8.22 fails the check and gets
            // api/op/orderpayproto/{order}/token, while 8.23 or 7.7022 gets the v1 route.
            if (!PluginSupportsV1CheckoutRequest(pluginVersion))
                return $"api/op/orderpayproto/{order}/token";

            return $"api/v1/orders/{order}/payment/checkout";
        }

        private static bool PluginSupportsV1CheckoutRequest(Version pluginVersion)
        {
            // Only majors 8 and 7 qualify, so 9.0 falls back to the older route. A null
            // pluginVersion throws here, while the constructor is building the URI.
            return pluginVersion.Major == 8 && pluginVersion.Minor >= 23 ||
                   pluginVersion.Major == 7 && pluginVersion.Minor >= 7022;
        }
    }
}
