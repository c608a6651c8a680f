/*
 * Builds the plain waiter call notification, whose title names the calling table. It sets no text,
 * so the base class's null text is used, and there is one notification per table under the tag.
 */
using Android.Graphics;
using Waiter.Shared.Network.DTO.MobileNotifications;
using Waiter.Shared.Resources;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers;

public class WaiterCallNotificationHandler : PushNotificationHandler
{
    private readonly WaiterCallNotificationDto _message;

    public WaiterCallNotificationHandler(WaiterCallNotificationDto message)
    {
        _message = message;
    }
    
    protected override string NotificationTypeTag => "WaiterCall";
    
    protected override int NotificationId => _message.Table;
    
    protected override int SmallIcon => Resource.Drawable.ic_waiter_call;
    
    protected override string ContentTitle => string.Format(Translate.TableIsCallingYou, _message.Table);
}
