using System;
using System.Net.Http;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Gets whether the order is split by guests before payment.
    /// </summary>
    public class GetOrderSplitRequirementEndpoint : OrderEndpoint<OrderSplitRequirement>
    {
        public GetOrderSplitRequirementEndpoint(Guid orderId)
            : base(orderId, HttpMethod.Get, "/split-requirement")
        {
        }
    }
}
