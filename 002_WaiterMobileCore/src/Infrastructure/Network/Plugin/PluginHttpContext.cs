using System.Net.Http;
using Arbus.Network;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.OrganizationConnectionRepository;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin
{
    /// <summary>
    /// Sends plugin endpoints to the connected terminal. The terminal's address is read on every
    /// request, so a new connection takes effect at once. Once a waiter is logged in, each request
    /// names them in the WaiterId header, which the plugin requires on its waiter routes.
    /// </summary>
    public class PluginHttpContext : HttpClientContext, IPluginHttpContext
    {
        private const string WaiterIdHeader = "WaiterId";

        private readonly ILoginSession _loginSession;

        public PluginHttpContext(
            HttpClient httpClient,
            IOrganizationConnectionService organizationConnectionService,
            ILoginSession loginSession)
            : base(httpClient, organizationConnectionService.GetUri)
        {
            _loginSession = loginSession;
        }

        protected override HttpRequestMessage CreateRequest(ApiEndpoint endpoint)
        {
            var request = base.CreateRequest(endpoint);

            // The session's user stays null until login, e.g. for the terminal and login requests.
            if (_loginSession.User is { } user)
            {
                request.Headers.Add(WaiterIdHeader, user.Id.ToString());
            }

            return request;
        }
    }
}
