using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Sets how many of a combo the order holds.
    /// </summary>
    public class SetOrderComboAmountEndpoint : OrderEndpoint
    {
        public SetOrderComboAmountEndpoint(Guid orderId, Guid comboId, int amount)
            : base(orderId, HttpMethod.Put, $"/combos/{comboId}/amount?value={amount}")
        {
        }
    }
}
