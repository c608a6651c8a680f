using Waiter.Mobile.Core.Application.Exceptions;
using Waiter.Mobile.Core.Application.Orders.Courses;
using Waiter.Shared.Domain.Orders;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Payments;
using Waiter.Shared.Network.DTO.Orders;
using Waiter.Shared.Network.DTO.Payments;
using Arbus.Network;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.Infrastructure.Messaging;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Network.DTO.Login;
using Waiter.Shared.Domain;
using Waiter.Shared.Network.DTO.Courses;
using Waiter.Shared.Network.Extensions;
using Waiter.Shared.Network.DTO.Integrations;
using Waiter.Mobile.Core.Application.Payment.Splitting;
using Waiter.Mobile.Core.Application.Statistics;
using Waiter.Shared.Network.DTO.Statistics;
using Waiter.Shared.Network.DTO.Rating;
using Waiter.Mobile.Core.Application.Ratings;
using Waiter.Mobile.Core.Application.Menu;
using Waiter.Mobile.Core.Application.Payment;
using Waiter.Mobile.Core.Application.Payment.PrepayPayment;
using Waiter.Mobile.Core.ViewModels;
using Waiter.Shared.Network.DTO.Department;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Paging;
using Waiter.Shared.Domain.Ratings;
using Waiter.Mobile.Core.Application.Orders;
using Waiter.Shared.Network;
using Waiter.Shared.Network.DTO.Menu;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Activates a reservation as an order of the given type.
    /// </summary>
    public class ActivateReserveV2ApiEndpoint : PluginEndpoint<Order>
    {
        private readonly OrderType _orderType;

        /// <summary>
        /// The only field in the request body is the order type.
        /// </summary>
        public override HttpContent CreateContent() => ToJson(new ActivateReserveRequestDto(_orderType));
    }
}
