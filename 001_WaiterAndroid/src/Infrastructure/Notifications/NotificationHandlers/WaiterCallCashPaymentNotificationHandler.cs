/*
 * Builds the cash-payment waiter call notification with the dollar icon. The table number is the
 * id under its own tag, so a repeated cash call from one table replaces the last one while card
 * and plain calls stay separate.
 */
using Waiter.Shared.Network.DTO.MobileNotifications;
using Waiter.Shared.Resources;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers;

public class WaiterCallCashPaymentNotificationHandler : PushNotificationHandler
{
    private readonly WaiterCallNotificationDto _message;

    public WaiterCallCashPaymentNotificationHandler(WaiterCallNotificationDto message)
    {
        _message = message;
    }
    
    protected override string NotificationTypeTag => "WaiterCall/CashPayment";
    
    protected override int NotificationId => _message.Table;
    
    protected override int SmallIcon => Resource.Drawable.ic_dollar_icon;
    
    protected override string ContentTitle => string.Format(Translate.TableWithNumber, _message.Table);
    
    protected override string ContentText => Translate.CashPayment;
}
