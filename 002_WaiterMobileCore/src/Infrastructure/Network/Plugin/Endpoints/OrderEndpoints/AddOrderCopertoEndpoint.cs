using System;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Adds a coperto to a guest of the order; the coperto is the JSON body.
    /// </summary>
    public class AddOrderCopertoEndpoint : OrderEndpoint
    {
        private readonly OrderCoperto _coperto;

        public AddOrderCopertoEndpoint(Guid orderId, Guid guestId, OrderCoperto coperto)
            : base(orderId, HttpMethod.Post, $"/guests/{guestId}/coperto")
        {
            _coperto = coperto;
        }

        public override HttpContent CreateContent() => ToJson(_coperto);
    }
}
