/*
 * Supplies the out-of-stock tag, title and dish list to the shared stock-list handler, which shows
 * one dish as plain text and several as an inbox-style list.
 */
using Waiter.Shared.Network.DTO.MobileNotifications;
using Waiter.Shared.Resources;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers.OutOfStockList;

public class DishesOutOfStockNotificationHandler : OutOfStockListNotificationHandler
{
    private readonly DishesOutOfStockNotificationDto _notificationDto;

    public DishesOutOfStockNotificationHandler(DishesOutOfStockNotificationDto notificationDto)
    {
        _notificationDto = notificationDto;
    }

    protected override string NotificationTypeTag => "DishesOutOfStock";
    
    protected override string ContentTitle => Translate.OutOfStockList;
    
    protected override IReadOnlyList<string> GetDishes() => _notificationDto.Dishes;
}
