/*
 * Requests the plugin's bookings with a GET that carries no body, typed as a read-only list of
 * Booking.
 */
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    public class GetBookingsEndpoint : PluginEndpoint<IReadOnlyList<Booking>>
    {
        public GetBookingsEndpoint() : base(HttpMethod.Get, "/api/v1/bookings")
        {
        }
    }
}
