/*
 * Posts to the plugin's v2 activation route for one booking and sends the order type as a JSON
 * body. It is typed as a PluginEndpoint of Order.
 */
using Waiter.Mobile.Core.Application.Exceptions;
using Waiter.Shared.Domain.OrderAggregate;
using Arbus.Network;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Domain;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Network;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    public class ActivateReserveV2ApiEndpoint : PluginEndpoint<Order>
    {
        private readonly OrderType _orderType;

        public ActivateReserveV2ApiEndpoint(Guid bookingId, OrderType orderType)
            : base(HttpMethod.Post, $"api/v2/bookings/{bookingId}/activate")
        {
            _orderType = orderType;
        }

        /// <summary>
        /// The body is rebuilt on each call from the order type kept since construction.
        /// </summary>
        public override HttpContent CreateContent() => ToJson(new ActivateReserveRequestDto(_orderType));
    }
}
