using System;
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Takes a discount off the order and gets the order's discounts as they then stand.
    /// </summary>
    public class DeleteOrderDiscountEndpoint : OrderEndpoint<IReadOnlyList<OrderDiscount>>
    {
        public DeleteOrderDiscountEndpoint(Guid orderId, Guid discountId)
            : base(orderId, HttpMethod.Delete, $"/discounts/{discountId}")
        {
        }
    }
}
