using System;
using System.Globalization;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Sets the price the waiter typed for an item with an open price.
    /// </summary>
    public class SetOpenPriceEndpoint : OrderEndpoint
    {
        public SetOpenPriceEndpoint(Guid orderId, Guid itemId, decimal price)
            : base(orderId, HttpMethod.Put, $"/items/{itemId}/open-price?value={price.ToString(CultureInfo.InvariantCulture)}")
        {
        }
    }
}
