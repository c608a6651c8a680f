using System;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Adds a guest, with its items, to the order; the guest is the JSON body.
    /// </summary>
    public class AddOrderGuestEndpoint : OrderEndpoint
    {
        private readonly Guest _guest;

        public AddOrderGuestEndpoint(Guid orderId, Guest guest)
            : base(orderId, HttpMethod.Post, "/guests")
        {
            _guest = guest;
        }

        public override HttpContent CreateContent() => ToJson(_guest);
    }
}
