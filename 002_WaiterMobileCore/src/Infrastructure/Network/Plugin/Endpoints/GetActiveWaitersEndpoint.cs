/*
 * Describes the GET request for the restaurant's active waiters, read back as a list of users; it
 * takes no parameters or body.
 */
using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Gets the restaurant's active waiters.
    /// </summary>
    public class GetActiveWaitersEndpoint : PluginEndpoint<IReadOnlyList<User>>
    {
        public GetActiveWaitersEndpoint() : base(HttpMethod.Get, "api/v1/waiters")
        {
        }
    }
}
