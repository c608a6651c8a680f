using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Sets the type of the order.
    /// </summary>
    public class ChangeOrderTypeEndpoint : OrderEndpoint
    {
        public ChangeOrderTypeEndpoint(Guid orderId, Guid orderTypeId)
            : base(orderId, HttpMethod.Put, $"/order-type?value={orderTypeId}")
        {
        }
    }
}
