/*
 * Supplies the running-out tag, title and dish list to the shared stock-list handler, so one dish
 * shows as plain text and several as an inbox-style list.
 */
using Waiter.Shared.Network.DTO.MobileNotifications;
using Waiter.Shared.Resources;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers.OutOfStockList;

public class DishesWillBeOutOfStockNotificationHandler : OutOfStockListNotificationHandler
{
    private readonly DishesWillBeOutOfStockNotificationDto _notificationDto;

    public DishesWillBeOutOfStockNotificationHandler(DishesWillBeOutOfStockNotificationDto notificationDto)
    {
        _notificationDto = notificationDto;
    }

    protected override string NotificationTypeTag => "DishesWillBeOutOfStock";
    
    protected override string ContentTitle => Translate.ItemIsRunningOut;
    
    protected override IReadOnlyList<string> GetDishes() => _notificationDto.Dishes;
}
