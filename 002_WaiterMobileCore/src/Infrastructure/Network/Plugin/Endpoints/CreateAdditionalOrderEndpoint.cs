/*
 * Posts a request to create an order that hangs off an existing order table, whose id goes in the
 * query string. A 404 reply is turned into its own exception type.
 */
using System.Net;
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
    public class CreateAdditionalOrderEndpoint : PluginEndpoint<Order>
    {
        public CreateAdditionalOrderEndpoint(Guid parentOrderTableId)
            : base(HttpMethod.Post, $"api/v2/orders?parentOrderTableId={parentOrderTableId}")
        {
        }

        public override Task HandleNotSuccessStatusCode(HttpResponseMessage responseMessage)
        {
            // Only NotFound is mapped here, so callers can tell a missing parent table apart from
            // other failing statuses, which go to the base handling.
            if (responseMessage.StatusCode == HttpStatusCode.NotFound)
            {
                throw new ParentOrderNotFoundException();
            }

            return base.HandleNotSuccessStatusCode(responseMessage);
        }
    }
}
