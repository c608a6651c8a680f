/*
 * Builds the order-paid notification titled with the table number. Its text either reports the
 * remaining amount or says that the order was paid in full.
 */
using Waiter.Shared.Network.DTO.MobileNotifications;
using Waiter.Shared.Resources;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers;

public class OrderPaidNotificationHandler : PushNotificationHandler
{
    private readonly OrderPaidNotificationDto _notificationDto;

    public OrderPaidNotificationHandler(OrderPaidNotificationDto notificationDto)
    {
        _notificationDto = notificationDto;
    }
    
        
    protected override string NotificationTypeTag => "OrderPaid";
    
    protected override int NotificationId => _notificationDto.OrderNumber;

    protected override int SmallIcon => Resource.Drawable.ic_dollar_icon;

    /// <summary>
    /// Any nonzero LeftToPay selects the partial text, with the amount formatted through the login
    /// session's region currency; zero selects the fully paid text.
    /// </summary>
    protected override string ContentText => _notificationDto.LeftToPay != 0 ? 
        string.Format(Translate.OrderPartiallyPaidRemainigPayment, _notificationDto.OrderNumber, LoginSession.Configuration.Region.ConvertToCurrency(_notificationDto.LeftToPay)) :
        string.Format(Translate.OrderWasPaid, _notificationDto.OrderNumber);
    
    protected override string ContentTitle => string.Format(Translate.TableWithNumber, _notificationDto.TableNumber);

}
