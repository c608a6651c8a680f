using System;
using System.Net.Http;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints.OrderEndpoints
{
    /// <summary>
    /// Prints the bill of one guest.
    /// </summary>
    public class PrintGuestBillEndpoint : OrderEndpoint
    {
        public PrintGuestBillEndpoint(Guid orderId, Guid guestId)
            : base(orderId, HttpMethod.Post, $"/guests/{guestId}/bill")
        {
        }
    }
}
