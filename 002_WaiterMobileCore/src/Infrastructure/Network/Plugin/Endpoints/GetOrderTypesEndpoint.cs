using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Gets the order types of the restaurant, active or not.
    /// </summary>
    public class GetOrderTypesEndpoint : PluginEndpoint<IReadOnlyList<OrderType>>
    {
        public GetOrderTypesEndpoint() : base(HttpMethod.Get, "api/v1/order-types")
        {
        }
    }
}
