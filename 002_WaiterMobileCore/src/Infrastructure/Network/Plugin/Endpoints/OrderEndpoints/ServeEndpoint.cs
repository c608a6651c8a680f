using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Marks one item of the order as served.
    /// </summary>
    public class ServeEndpoint : OrderEndpoint
    {
        public ServeEndpoint(Guid orderId, Guid orderItemId)
            : base(orderId, HttpMethod.Put, $"/items/{orderItemId}/serve")
        {
        }
    }
}
