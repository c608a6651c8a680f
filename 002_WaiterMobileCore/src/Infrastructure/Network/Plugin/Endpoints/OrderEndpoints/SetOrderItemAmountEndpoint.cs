/*
 * Sets an item's amount by PUT, passing the decimal in the query string.
 */
using System;
using System.Globalization;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Sets the amount of an item.
    /// </summary>
    public class SetOrderItemAmountEndpoint : OrderEndpoint
    {
        /// <summary>
        /// Invariant culture writes 1.5 as "1.5" even where the phone's culture would write "1,5".
        /// </summary>
        public SetOrderItemAmountEndpoint(Guid orderId, Guid itemId, decimal amount)
            : base(orderId, HttpMethod.Put, $"/items/{itemId}/amount?value={amount.ToString(CultureInfo.InvariantCulture)}")
        {
        }
    }
}
