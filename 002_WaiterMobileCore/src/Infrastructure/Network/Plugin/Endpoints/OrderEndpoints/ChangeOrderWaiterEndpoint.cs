using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Hands the order over to another waiter.
    /// </summary>
    public class ChangeOrderWaiterEndpoint : OrderEndpoint
    {
        public ChangeOrderWaiterEndpoint(Guid orderId, Guid waiterId)
            : base(orderId, HttpMethod.Put, $"/waiter?value={waiterId}")
        {
        }
    }
}
