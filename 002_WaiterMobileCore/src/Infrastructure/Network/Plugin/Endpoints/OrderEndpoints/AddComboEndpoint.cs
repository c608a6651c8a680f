using System;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Adds a combo to a guest of the order; the combo is the JSON body.
    /// </summary>
    public class AddComboEndpoint : OrderEndpoint
    {
        private readonly OrderCombo _combo;

        public AddComboEndpoint(Guid orderId, Guid guestId, OrderCombo combo)
            : base(orderId, HttpMethod.Post, $"/guests/{guestId}/combos")
        {
            _combo = combo;
        }

        public override HttpContent CreateContent() => ToJson(_combo);
    }
}
