/*
 * Turns an incoming Firebase message into a handler for its kind. GetHandler reads the
 * notificationType entry from the message data, logs it and records an analytics event with it. It
 * then matches that value against the shared NotificationConstants and builds the matching
 * handler, deserializing the notificationPayload entry as JSON into the handler's DTO. The three
 * waiter-call types share one DTO type but get different handlers. An unrecognised type returns
 * null, so the caller can skip the message.
 */
using Firebase.Messaging;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Shared.Network.DTO.MobileNotifications;
using WaiterAndroid.Infrastructure.Notifications.NotificationHandlers;
using WaiterAndroid.Infrastructure.Notifications.NotificationHandlers.OutOfStockList;
using static Waiter.Shared.Network.DTO.MobileNotifications.NotificationConstants;

namespace WaiterAndroid.Infrastructure.Notifications
{
    public class NotificationHandlerFactory
    {
        public static IPushNotificationHandler? GetHandler(RemoteMessage message)
        {
            var notificationType = message.Data["notificationType"];

            LogHost.GetLogger<NotificationHandlerFactory>().LogInformation("Handling notification {Type}", notificationType);
            // The type is tracked before matching, so unrecognised types are still recorded in
            // analytics.
            AppAnalytics.TrackEvent(eventName: "notification_handle", "type", notificationType);

            // Only the matched branch deserializes, so the payload is parsed once and is never
            // read for an unrecognised type.
            return notificationType switch
            {
                WaiterCall => new WaiterCallNotificationHandler(message: DeserializePayload<WaiterCallNotificationDto>(message)),
                WaiterCallCash => new WaiterCallCashPaymentNotificationHandler(message: DeserializePayload<WaiterCallNotificationDto>(message)),
                WaiterCallCard => new WaiterCallCardPaymentNotificationHandler(message: DeserializePayload<WaiterCallNotificationDto>(message)),
                OrderPaid => new OrderPaidNotificationHandler(notificationDto: DeserializePayload<OrderPaidNotificationDto>(message)),
                DishesReady => new DishesReadyNotificationHandler(notificationDto: DeserializePayload<DishesReadyNotificationDto>(message)),
                DishesOutOfStock => new DishesOutOfStockNotificationHandler(notificationDto: DeserializePayload<DishesOutOfStockNotificationDto>(message)),
                DishesWillBeOutOfStock => new DishesWillBeOutOfStockNotificationHandler(notificationDto: DeserializePayload<DishesWillBeOutOfStockNotificationDto>(message)),
                DishesBackInStock => new DishesBackInStockNotificationHandler(notificationDto: DeserializePayload<DishesBackInStockNotificationDto>(message)),
                NewOrder => new NewOrderNotificationHandler(notificationDto: DeserializePayload<NewOrderNotificationDto>(message)),
                _ => null
            };
        }

        /// <summary>
        /// Parses the notificationPayload data entry with the shared global JSON serializer
        /// options, so field naming follows the same settings as the network layer.
        /// </summary>
        private static T DeserializePayload<T>(RemoteMessage message)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T>(message.Data["notificationPayload"], Arbus.Network.GlobalJsonSerializerOptions.Options);
        }
    }
}
