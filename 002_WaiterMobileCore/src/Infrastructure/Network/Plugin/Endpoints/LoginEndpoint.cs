using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application.Exceptions;
using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints
{
    /// <summary>
    /// Logs a waiter in by PIN; the plugin answers with the waiter and their permissions.
    /// </summary>
    public class LoginEndpoint : PluginEndpoint<User>
    {
        private readonly string _pin;

        public LoginEndpoint(string pin) : base(HttpMethod.Post, "api/v1/login")
        {
            _pin = pin;
        }

        public override HttpContent CreateContent() => ToJson(new { pin = _pin });

        /// <summary>
        /// The plugin answers 401 to a PIN no waiter has; every other failure status goes through
        /// the base handling.
        /// </summary>
        public override Task HandleNotSuccessStatusCode(HttpResponseMessage responseMessage)
        {
            if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new WrongUserPinException();
            }

            return base.HandleNotSuccessStatusCode(responseMessage);
        }
    }
}
