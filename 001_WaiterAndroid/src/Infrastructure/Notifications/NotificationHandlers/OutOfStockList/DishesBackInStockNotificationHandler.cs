/*
 * Supplies the back-in-stock tag, title and dish list to the shared stock-list handler, which
 * shows one dish as plain text and several as an inbox-style list.
 */
using Waiter.Shared.Network.DTO.MobileNotifications;
using Waiter.Shared.Resources;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers.OutOfStockList;

public class DishesBackInStockNotificationHandler : OutOfStockListNotificationHandler
{
    private readonly DishesBackInStockNotificationDto _notificationDto;

    public DishesBackInStockNotificationHandler(DishesBackInStockNotificationDto notificationDto)
    {
        _notificationDto = notificationDto;
    }

    protected override string NotificationTypeTag => "DishesBackInStock";
    
    protected override string ContentTitle => Translate.BackInStock;
    
    protected override IReadOnlyList<string> GetDishes() => _notificationDto.Dishes;
}
