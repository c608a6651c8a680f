/*
 * Registers and unregisters this device for remote push messages with the device registry over
 * HTTP. Subclasses supply the platform value and how the FCM token is read. RegisterDevice sends
 * the token with a PutDeviceEndpoint. RemoveDevice first cancels, through the shared cancellation
 * source, a registration that may still be running, and then sends a DeleteDeviceEndpoint. Both
 * methods are async void and catch every exception, so failures only reach the log and callers
 * cannot await the outcome.
 */
using Arbus.Network;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.Infrastructure.Network;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.External
{
    public abstract class ExternalPushNotifications : IExternalPushNotifications
    {
        private readonly IHttpClientContext _httpContext;
        private readonly ILogger<ExternalPushNotifications> _logger;

        private CancellationTokenSource _cts;

        public abstract FcmPlatform FcmPlatform { get; }

        protected ExternalPushNotifications(IHttpClientContext httpContext)
        {
            _httpContext = httpContext;
            _logger = LogHost.GetLogger<ExternalPushNotifications>();
        }

        public async void RegisterDevice(User user, Guid departmentId)
        {
            try
            {
                // A new source is made for each registration, before the token is awaited, so
                // RemoveDevice can cancel a registration still in flight.
                _cts = new CancellationTokenSource();
                // An empty or whitespace token ends registration with a warning, and no request is
                // sent.
                var fcmToken = await GetFcmToken().ConfigureAwait(false);
                if (string.IsNullOrWhiteSpace(fcmToken))
                {
                    _logger.LogWarning("FCM token is empty.");
                    return;
                }

                _logger.LogInformation("FCM token '{Token}'", fcmToken);
                // The token from this call's source ties the request to RemoveDevice's cancel.
                var endpoint = new PutDeviceEndpoint(user, departmentId, fcmToken, FcmPlatform) { CancellationToken = _cts.Token };
                await _httpContext.RunEndpoint(endpoint).ConfigureAwait(false);

                _logger.LogInformation("Device registered.");
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, "Failed to register device.");
            }
        }

        public abstract Task<string> GetFcmToken();

        public async void RemoveDevice(User user, Guid departmentId)
        {
            try
            {
                // The delete is sent whenever the token is not null. A whitespace token, which
                // registration skipped, still leads to a delete request here.
                _cts?.Cancel();
                if (await GetFcmToken().ConfigureAwait(false) != null)
                {
                    var endpoint = new DeleteDeviceEndpoint(user, departmentId);
                    await _httpContext.RunEndpoint(endpoint).ConfigureAwait(false);
                }
            }
            catch(Exception e)
            {
                _logger.LogError(e, "Failed to remove device.");
            }
        }
    }
}
