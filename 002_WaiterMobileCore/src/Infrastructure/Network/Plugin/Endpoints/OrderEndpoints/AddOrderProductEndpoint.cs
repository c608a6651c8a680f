/*
 * Adds a product for one guest of an existing order. The orderId and a guests/{guestId}/items
 * segment go to the OrderEndpoint base, and the kept OrderProduct becomes the JSON body of the
 * POST.
 */
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    public class AddOrderProductEndpoint : OrderEndpoint
    {
        private readonly OrderProduct _orderProduct;

        public AddOrderProductEndpoint(Guid orderId, Guid guestId, OrderProduct orderProduct)
            : base(orderId, HttpMethod.Post, $"/guests/{guestId}/items")
        {
            _orderProduct = orderProduct;
        }

        public override HttpContent CreateContent()
        {
            return ToJson(_orderProduct);
        }
    }
}
