/*
 * Posts a new table order to the plugin: the OrderDto given to the constructor is kept and
 * serialized as the JSON body of the POST to api/v1/orders, and the response is typed as an Order.
 */
using System.Net.Http;
using System.Text.Json;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO.OrderCreation;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    public class CreateTableOrderV1Endpoint : PluginEndpoint<Order>
    {
        private readonly OrderDto _order;

        public CreateTableOrderV1Endpoint(OrderDto order)
            : base(HttpMethod.Post, "api/v1/orders")
        {
            _order = order;
        }

        public override HttpContent CreateContent()
        {
            return ToJson(_order);
        }
    }
}
