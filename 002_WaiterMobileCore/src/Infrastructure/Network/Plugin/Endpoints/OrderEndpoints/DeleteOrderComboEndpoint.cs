using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Removes a combo from the order.
    /// </summary>
    public class DeleteOrderComboEndpoint : OrderEndpoint
    {
        public DeleteOrderComboEndpoint(Guid orderId, Guid comboId)
            : base(orderId, HttpMethod.Delete, $"/combos/{comboId}")
        {
        }
    }
}
