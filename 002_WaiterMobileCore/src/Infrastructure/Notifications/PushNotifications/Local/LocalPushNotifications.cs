/*
 * Receives in-app notifications from the restaurant's waiter server over SignalR when the plugin
 * version is recent enough. RegisterDeviceIfSupports checks the version and builds the hub address
 * from the organization connection URI. It then opens a NotificationsHub connection that carries
 * the user id. Each of four hub events records one analytics event and passes its payload to the
 * notifications generator. RemoveDevice disconnects the last connection that was opened, if there
 * is one.
 */
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.OrganizationConnectionRepository;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Extensions;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Shared.Network.DTO.MobileNotifications;
using static Waiter.Shared.Network.DTO.MobileNotifications.DishesReadyNotificationDto;
using AppUser = Waiter.Shared.Domain.Users.User;

namespace Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.Local
{
    public class LocalPushNotifications : ILocalPushNotifications
    {
        private readonly INotificationsGenerator _notificationsGenerator;
        private readonly IOrganizationConnectionService _organizationConnectionService;

        private const string SignalRPath = "/signalr";

        private SignalRConnection _signalRConnection;

        public LocalPushNotifications(
            INotificationsGenerator notificationsGenerator,
            IOrganizationConnectionService organizationConnectionService)
        {
            _notificationsGenerator = notificationsGenerator;
            _organizationConnectionService = organizationConnectionService;
        }

        /// <summary>
        /// Returns silently for unsupported versions. The awaited Connect keeps retrying until it
        /// connects or is cancelled, so this method can run for a long time, and callers get no
        /// task to wait on.
        /// </summary>
        public async void RegisterDeviceIfSupports(AppUser user, Version pluginVersion)
        {
            if (!IsPluginSupportsLocalPushNotifications(pluginVersion))
            {
                return;
            }

            // Because the relative path starts with a slash, System.Uri replaces any base path
            // rather than appending to it. A base whose path is /app/ still yields /signalr at the
            // host root.
            var waiterServerUri = new Uri(_organizationConnectionService.GetUri(), SignalRPath);

            await RegisterDeviceForNotifications(waiterServerUri, user).ConfigureAwait(false);
        }

        /// <summary>
        /// Three ranges are accepted. A version for which IsApiV8Plugin is true is accepted from
        /// 8.35.0, and one for which IsApiV7Plugin is true from 7.7035.0. A version that is neither
        /// is accepted from 7.6035.0 upward. For example, 8.34.0 with IsApiV8Plugin true fails the
        /// first check and is excluded from the third, so it is not accepted by those two.
        /// </summary>
        public static bool IsPluginSupportsLocalPushNotifications(Version pluginVersion)
        {
            bool IsV7SupportsLocalPush(Version pluginVersion)
            {
                var v1206V7 = new Version(7, 7035, 0);
                return pluginVersion.IsApiV7Plugin() && pluginVersion >= v1206V7;
            }

            bool IsV8SupportsLocalPush(Version pluginVersion)
            {
                var v1206V8 = new Version(8, 35, 0);
                return pluginVersion.IsApiV8Plugin() && pluginVersion >= v1206V8;
            }

            bool IsPreReleaseV8(Version pluginVersion)
            {
                var v1203V8 = new Version(7, 6035, 0);
                return !pluginVersion.IsApiV8Plugin() && !pluginVersion.IsApiV7Plugin() && pluginVersion >= v1203V8;
            }

            return IsV8SupportsLocalPush(pluginVersion) || IsV7SupportsLocalPush(pluginVersion) || IsPreReleaseV8(pluginVersion);
        }

        private Task RegisterDeviceForNotifications(Uri waiterServerUri, AppUser user)
        {
            // Every handler is attached to the hub proxy before Connect starts the connection.
            // Each event name must match what the hub sends, and the type arguments fix how the
            // payload is deserialized.
            _signalRConnection = new SignalRConnection(waiterServerUri.ToString(), "NotificationsHub", user.Id.ToString())
                    .On<List<string>>("DishesOutOfStock", ShowDishesOutOfStockNotification)
                    .On<List<string>>("DishesRunningOut", ShowDishesRunningOutNotification)
                    .On<List<string>>("DishesBackInStock", ShowDishesBackInStockNotification)
                    .On<int, Guid, List<ReadyDish>>("DishesReady", ShowDishesReadyNotification);

            return _signalRConnection.Connect();
        }

        /// <summary>
        /// Each handler records the same analytics event name, with a notification_type value that
        /// tells the four kinds apart. It then forwards the payload unchanged.
        /// </summary>
        private void ShowDishesOutOfStockNotification(List<string> dishes)
        {
            AppAnalytics.TrackEvent("local_notification", "notification_type", "out_of_stock");
            _notificationsGenerator.GenerateDishesOutOfStockNotification(dishes);
        }

        private void ShowDishesRunningOutNotification(List<string> dishes)
        {
            AppAnalytics.TrackEvent("local_notification", "notification_type", "items_running_out");
            _notificationsGenerator.GenerateDishesRunningOutNotification(dishes);
        }

        private void ShowDishesBackInStockNotification(List<string> dishes)
        {
            AppAnalytics.TrackEvent("local_notification", "notification_type", "back_in_stock");
            _notificationsGenerator.GenerateDishesBackInStockNotification(dishes);
        }

        /// <summary>
        /// The hub subscription uses List of ReadyDish while this parameter is IReadOnlyList. The
        /// method group still converts, because reference conversions are allowed on delegate
        /// parameters.
        /// </summary>
        private void ShowDishesReadyNotification(int tableNumber, Guid tableId, IReadOnlyList<ReadyDish> dishes)
        {
            AppAnalytics.TrackEvent("local_notification", "notification_type", "items_ready");
            _notificationsGenerator.GenerateDishesReadyNotification(tableNumber, tableId, dishes);
        }

        public async void RemoveDevice()
        {
            // When no registration has run yet, the field is null and nothing happens.
            if (_signalRConnection != null)
            {
                await _signalRConnection.Disconnect().ConfigureAwait(false);
            }
        }
    }
}
