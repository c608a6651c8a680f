/*
 * Builds the new-order notification for a table, titled with the table number and carrying the
 * new-order text. Because the table number is the id under the fixed tag, a later new-order push
 * for the same table replaces the earlier notification.
 */
using Waiter.Shared.Network.DTO.MobileNotifications;
using Waiter.Shared.Resources;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers;

public class NewOrderNotificationHandler : PushNotificationHandler
{
    private readonly NewOrderNotificationDto _notificationDto;
    
    public NewOrderNotificationHandler(NewOrderNotificationDto notificationDto)
    {
        _notificationDto = notificationDto;
    }
    
    protected override string NotificationTypeTag => "NewOrder";
    
    protected override int NotificationId => _notificationDto.TableNumber;
    
    protected override int SmallIcon => Resource.Drawable.ic_waiter_call;
    
    protected override string ContentTitle => string.Format(Translate.TableWithNumber, _notificationDto.TableNumber);

    protected override string ContentText => Translate.new_order;
}
