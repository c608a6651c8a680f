using System.Net;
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
    /// Creates an order attached to an existing parent order, identified by its table id.
    /// </summary>
    public class CreateAdditionalOrderEndpoint : PluginEndpoint<Order>
    {
        public CreateAdditionalOrderEndpoint(Guid parentOrderTableId)
            : base(HttpMethod.Post, $"api/v2/orders?parentOrderTableId={parentOrderTableId}")
        {
        }

        /// <summary>
        /// A 404 here means the parent order is missing, and it is raised as a dedicated exception
        /// so callers can handle it. Every other failure status goes through the base handling.
        /// </summary>
        public override Task HandleNotSuccessStatusCode(HttpResponseMessage responseMessage)
        {
            if (responseMessage.StatusCode == HttpStatusCode.NotFound)
            {
                throw new ParentOrderNotFoundException();
            }

            return base.HandleNotSuccessStatusCode(responseMessage);
        }
    }
}
