using System;
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Gets the combo categories offered to the order.
    /// </summary>
    public class GetComboCategoriesEndpoint : OrderEndpoint<IReadOnlyList<ComboCategory>>
    {
        public GetComboCategoriesEndpoint(Guid orderId)
            : base(orderId, HttpMethod.Get, "/combo-categories")
        {
        }
    }
}
