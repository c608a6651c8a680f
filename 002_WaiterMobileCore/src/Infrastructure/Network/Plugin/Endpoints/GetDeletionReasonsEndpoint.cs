using System.Collections.Generic;
using System.Net.Http;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Gets the reasons the restaurant accepts for removing printed items.
    /// </summary>
    public class GetDeletionReasonsEndpoint : PluginEndpoint<IReadOnlyList<DeletionReason>>
    {
        public GetDeletionReasonsEndpoint() : base(HttpMethod.Get, "api/v1/deletion-reasons")
        {
        }
    }
}
