using System;
using System.Net;
using System.Net.Http;
using Waiter.Mobile.Core.Application.Exceptions;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Gets the order as the server holds it now.
    /// </summary>
    public class GetOrderEndpoint : OrderEndpoint<Order>
    {
        public GetOrderEndpoint(Guid orderId)
            : base(orderId, HttpMethod.Get, "")
        {
        }

        /// <summary>
        /// A 404 means the order is closed or was never there.
        /// </summary>
        public override Task HandleNotSuccessStatusCode(HttpResponseMessage responseMessage) =>
            responseMessage.StatusCode == HttpStatusCode.NotFound
                ? throw new OrderNotFoundException()
                : base.HandleNotSuccessStatusCode(responseMessage);
    }
}
