using System;
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Applies a discount to the order and gets the order's discounts as they then stand.
    /// </summary>
    public class AddOrderDiscountEndpoint : OrderEndpoint<IReadOnlyList<OrderDiscount>>
    {
        private readonly OrderDiscountDto _discount;

        public AddOrderDiscountEndpoint(Guid orderId, OrderDiscountDto discount)
            : base(orderId, HttpMethod.Post, "/discounts")
        {
            _discount = discount;
        }

        public override HttpContent CreateContent() => ToJson(_discount);
    }
}
