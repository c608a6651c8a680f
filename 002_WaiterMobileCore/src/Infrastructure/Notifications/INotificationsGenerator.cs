using Waiter.Shared.Network.DTO.MobileNotifications;

namespace Waiter.Mobile.Core.Infrastructure.Notifications
{
    /// <summary>
    /// Posts the phone's notifications for the events the plugin server sends itself.
    /// </summary>
    public interface INotificationsGenerator
    {
        void GenerateDishesOutOfStockNotification(IReadOnlyList<string> dishes);

        void GenerateDishesRunningOutNotification(IReadOnlyList<string> dishes);

        void GenerateDishesBackInStockNotification(IReadOnlyList<string> dishes);

        void GenerateDishesReadyNotification(int tableNumber, Guid tableId, IReadOnlyList<DishesReadyNotificationDto.ReadyDish> dishes);
    }
}
