/*
 * Sends an order's payment to the plugin server as a POST with the suffix /payment.
 */
using System;
using System.Net.Http;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    public class PayOrderEndpoint : OrderEndpoint
    {
        private readonly OrderPaymentDto _payment;

        public PayOrderEndpoint(Guid orderId, OrderPaymentDto payment)
            : base(orderId, HttpMethod.Post, "/payment")
        {
            _payment = payment;
        }

        /// <summary>
        /// The stored payment DTO becomes the JSON body when the request is built.
        /// </summary>
        public override HttpContent CreateContent() => ToJson(_payment);
    }
}
