/*
 * Base class for the stock-list notifications. Subclasses supply a dish list, and this class posts
 * it on a dedicated channel, with an inbox-style body whenever the list does not have exactly one
 * entry.
 */
using Android.Graphics;
using AndroidX.Core.App;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers.OutOfStockList;

public abstract class OutOfStockListNotificationHandler : PushNotificationHandler
{
    protected abstract IReadOnlyList<string> GetDishes();
    
    protected override int SmallIcon => Resource.Drawable.ic_waiter_call;
    
    protected override string Channel => "stoplistchannel";
    
    /// <summary>
    /// The id is the hash of all dish names joined together, so the same list under the same tag
    /// replaces its earlier notification.
    /// </summary>
    protected override int NotificationId => GetDishes().Aggregate(string.Empty, (current, next) => current + next).GetHashCode();

    protected override NotificationCompat.Builder CreateNotification(string contentTitle, string contentText)
    {
        var dishes = GetDishes();

        if (dishes.Count != 1)
        {
            var notification = base.CreateNotification(contentTitle, contentText);
            notification.SetStyle(GetNotificationStyle(dishes));
            return notification;
        }
        
        // A single dish becomes the notification text itself, with no inbox style.
        return base.CreateNotification(contentTitle, dishes[0]);
    }

    private static NotificationCompat.Style GetNotificationStyle(IReadOnlyList<string> dishes)
    {
        // At most three dishes are listed and the rest are counted, so five dishes give three
        // lines plus "+ 2".
        var dishesToAdd = Math.Min(3, dishes.Count);
        
        var inboxStyle = new NotificationCompat.InboxStyle { };
        for (var i = 0; i < dishesToAdd; i++)
        {
            inboxStyle.AddLine(dishes[i]);
        }

        if (dishes.Count > 3)
        {
            inboxStyle.AddLine($"+ {dishes.Count - 3}");
        }

        return inboxStyle;
    }
}
