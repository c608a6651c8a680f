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
            // The indexer throws if the message has no "notificationType" key; the caller catches
            // and logs this.
            var notificationType = message.Data["notificationType"];

            LogHost.GetLogger<NotificationHandlerFactory>().LogInformation("Handling notification {Type}", notificationType);
            // Tracked before dispatch, so unknown types are counted too.
            AppAnalytics.TrackEvent(eventId: "notification_handle", "type", notificationType);

            // Several call types share WaiterCallNotificationDto and differ only by handler. A
            // type missing here returns null and shows nothing.
            return notificationType switch
            {
                WaiterCall => new WaiterCallNotificationHandler(payload: DeserializePayload<WaiterCallNotificationDto>(message)),
                WaiterCallCash => new WaiterCallCashPaymentNotificationHandler(payload: DeserializePayload<WaiterCallNotificationDto>(message)),
                WaiterCallCard => new WaiterCallCardPaymentNotificationHandler(payload: DeserializePayload<WaiterCallNotificationDto>(message)),
                OrderPaid => new OrderPaidNotificationHandler(payload: DeserializePayload<OrderPaidNotificationDto>(message)),
                DishesReady => new DishesReadyNotificationHandler(payload: DeserializePayload<DishesReadyNotificationDto>(message)),
                DishesOutOfStock => new DishesOutOfStockNotificationHandler(payload: DeserializePayload<DishesOutOfStockNotificationDto>(message)),
                DishesWillBeOutOfStock => new DishesWillBeOutOfStockNotificationHandler(payload: DeserializePayload<DishesWillBeOutOfStockNotificationDto>(message)),
                DishesBackInStock => new DishesBackInStockNotificationHandler(payload: DeserializePayload<DishesBackInStockNotificationDto>(message)),
                NewOrder => new NewOrderNotificationHandler(payload: DeserializePayload<NewOrderNotificationDto>(message)),
                _ => null
            };
        }

        /// <summary>
        /// Reads the JSON in "notificationPayload" with the shared serializer options; a missing
        /// key or malformed JSON throws.
        /// </summary>
        private static T DeserializePayload<T>(RemoteMessage message)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T>(message.Data["notificationPayload"], Arbus.Network.GlobalJsonSerializerOptions.Options);
        }
    }
}
