/*
 * Lets shared code raise local notifications without a push message. Each method wraps its
 * arguments in the same DTO type a push payload would be deserialized into, then hands it to the
 * matching handler, which posts through the system notification manager. The first two DTO fields
 * are left at their default values. Only the dish list comes from the caller, plus the table
 * number and id for ready dishes.
 */
using Android.App;
using System;
using System.Collections.Generic;
using System.Linq;
using Waiter.Mobile.Core.Infrastructure.Notifications;
using Waiter.Shared.Network.DTO.MobileNotifications;
using WaiterAndroid.Infrastructure.Notifications.NotificationHandlers.OutOfStockList;
using WaiterAndroid.Infrastructure.Notifications.NotificationHandlers;

namespace WaiterAndroid.Infrastructure.Notifications
{
    public class NotificationsGenerator : INotificationsGenerator
    {
        /// <summary>
        /// The manager is looked up from the application context on every access rather than
        /// cached.
        /// </summary>
        private static NotificationManager Manager => (NotificationManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.NotificationService)!;

        public void GenerateDishesOutOfStockNotification(IReadOnlyList<string> dishes)
        {
            new DishesOutOfStockNotificationHandler(
                    new DishesOutOfStockNotificationDto(default, default, dishes)).Handle(Manager);
        }

        public void GenerateDishesRunningOutNotification(IReadOnlyList<string> dishes)
        {
            new DishesWillBeOutOfStockNotificationHandler(
                    new DishesWillBeOutOfStockNotificationDto(default, default, dishes)).Handle(Manager);
        }

        public void GenerateDishesBackInStockNotification(IReadOnlyList<string> dishes)
        {
            new DishesBackInStockNotificationHandler(
                    new DishesBackInStockNotificationDto(default, default, dishes)).Handle(Manager);
        }

        public void GenerateDishesReadyNotification(
            int tableNumber,
            Guid tableId,
            IReadOnlyList<DishesReadyNotificationDto.ReadyDish> dishes)
        {
            // ToList copies the caller's dishes into a new list, so later changes to the caller's
            // collection do not reach the DTO.
            new DishesReadyNotificationHandler(
                new DishesReadyNotificationDto(default, default, tableNumber, tableId, dishes.ToList())).Handle(Manager);
        }
    }
}
