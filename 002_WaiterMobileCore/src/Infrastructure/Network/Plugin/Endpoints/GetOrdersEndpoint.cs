/*
 * Requests the plugin's orders from the v2 route with a GET that carries no body, typed as a
 * read-only list of Order.
 */
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    public class GetOrdersEndpoint : PluginEndpoint<IReadOnlyList<Order>>
    {
        public GetOrdersEndpoint() : base(HttpMethod.Get, "/api/v2/orders")
        {
        }
    }
}
