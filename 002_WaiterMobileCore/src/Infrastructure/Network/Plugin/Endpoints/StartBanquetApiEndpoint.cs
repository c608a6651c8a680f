/*
 * Starts a banquet from a booking by POSTing to that booking's banquet route, and the response is
 * typed as the resulting Order.
 */
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    public class StartBanquetApiEndpoint : PluginEndpoint<Order>
    {
        private readonly OrderType _orderType;

        public StartBanquetApiEndpoint(Guid bookingId, OrderType orderType)
            : base(HttpMethod.Post, $"api/v2/bookings/{bookingId}/banquet")
        {
            _orderType = orderType;
        }

        public override HttpContent CreateContent()
        {
            // The body carries only the order type, wrapped in a new ActivateReserveRequestDto
            // that is built on each call.
            return ToJson(new ActivateReserveRequestDto(_orderType));
        }
    }
}
