/*
 * Builds the card-payment waiter call notification for a table. The table number is the id under
 * its own tag, so a repeated card-payment call from one table replaces the previous one while cash
 * and plain calls stay separate.
 */
using Waiter.Shared.Network.DTO.MobileNotifications;
using Waiter.Shared.Resources;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers;

public class WaiterCallCardPaymentNotificationHandler : PushNotificationHandler
{
    private readonly WaiterCallNotificationDto _message;

    public WaiterCallCardPaymentNotificationHandler(WaiterCallNotificationDto message)
    {
        _message = message;
    }

    protected override string NotificationTypeTag => "WaiterCall/CardPayment";
    
    protected override int NotificationId => _message.Table;
    
    protected override int SmallIcon => Resource.Drawable.ic_waiter_call;
    
    protected override string ContentTitle => string.Format(Translate.TableWithNumber, _message.Table);
    
    protected override string ContentText => Translate.CardPayment;
}
