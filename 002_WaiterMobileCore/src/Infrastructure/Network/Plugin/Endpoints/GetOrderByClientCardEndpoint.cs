using System;
using System.Net;
using System.Net.Http;
using Waiter.Mobile.Core.Application.Exceptions;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Gets the open order of a client's card.
    /// </summary>
    public class GetOrderByClientCardEndpoint : PluginEndpoint<Order>
    {
        public GetOrderByClientCardEndpoint(string card)
            : base(HttpMethod.Get, $"api/v2/orders/by-card?card={Uri.EscapeDataString(card)}")
        {
        }

        /// <summary>
        /// A 404 means no open order has the card.
        /// </summary>
        public override Task HandleNotSuccessStatusCode(HttpResponseMessage responseMessage) =>
            responseMessage.StatusCode == HttpStatusCode.NotFound
                ? throw new OrderNotFoundException()
                : base.HandleNotSuccessStatusCode(responseMessage);
    }
}
