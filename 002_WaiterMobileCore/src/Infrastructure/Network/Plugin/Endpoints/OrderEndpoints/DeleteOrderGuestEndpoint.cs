using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Removes a guest, with its items, from the order.
    /// </summary>
    public class DeleteOrderGuestEndpoint : OrderEndpoint
    {
        public DeleteOrderGuestEndpoint(Guid orderId, Guid guestId)
            : base(orderId, HttpMethod.Delete, $"/guests/{guestId}")
        {
        }
    }
}
