using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Gives a fast-food order's tab a new name.
    /// </summary>
    public class RenameTabEndpoint : OrderEndpoint
    {
        public RenameTabEndpoint(Guid orderId, string name)
            : base(orderId, HttpMethod.Put, $"/name?value={Uri.EscapeDataString(name)}")
        {
        }
    }
}
