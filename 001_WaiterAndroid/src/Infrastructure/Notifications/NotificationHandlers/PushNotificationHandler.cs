/*
 * Defines the notification handler contract and a base class that turns a subclass's tag, id,
 * icon, title and text into Android notifications. Handle posts a group summary first when
 * grouping is supported, then posts the notification itself, both under the same tag and group
 * key. Every notification opens the start activity when tapped and is dismissed on tap. Subclasses
 * can override Handle, the builders, the channel or the summary id to change this flow.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Extensions;
using WaiterAndroid.UI.Pages;

namespace WaiterAndroid.Infrastructure.Notifications.NotificationHandlers;

public interface IPushNotificationHandler
{
    void Handle(NotificationManager notificationManager);
}

public abstract class PushNotificationHandler : IPushNotificationHandler
{
    private ILoginSession? _loginSession;
    /// <summary>
    /// Resolved from the MvvmCross container on first use and cached for the handler's lifetime.
    /// </summary>
    protected ILoginSession LoginSession => _loginSession  ??= Mvx.IoCProvider.ResolveRequired<ILoginSession>();
    
    protected abstract string NotificationTypeTag { get; }
    protected abstract int NotificationId { get; }
    protected abstract int SmallIcon { get; }
    
    /// <summary>
    /// The summary is posted with this id under the subclass's tag, so each tag keeps one summary
    /// that later posts replace.
    /// </summary>
    protected virtual int SummaryNotificationId => -1;
    /// <summary>
    /// When left unset these are null, and subclasses that don't override them pass null to the
    /// builder.
    /// </summary>
    protected virtual string ContentText { get; }
    protected virtual string ContentTitle { get; }
    
    /// <summary>
    /// Notification grouping with a summary needs API 24 or later; older devices only get the
    /// individual notifications, and each of them alerts.
    /// </summary>
    private static bool NotificationsGroupingAvailable => OperatingSystem.IsAndroidVersionAtLeast(24);

    /// <summary>
    /// Immutable is added only from API 23 on; UpdateCurrent makes a repeat request reuse the
    /// existing intent and refresh its extras.
    /// </summary>
    private static PendingIntentFlags IntentFlags => OperatingSystem.IsAndroidVersionAtLeast(23) 
        ? PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent
        : PendingIntentFlags.UpdateCurrent;

    /// <summary>
    /// This is read each time a builder is created, so a focused app posts to the in-app channel
    /// and otherwise to the external one.
    /// </summary>
    protected virtual string Channel => Platform.CurrentActivity?.HasWindowFocus == true ? "inappchannel" : "externalchannel";

    private static PendingIntent PendingIntent
    {
        get
        {
            var startActivity = new Intent(Application.Context, typeof(StartActivity));
            // Request code 0 and the same intent give every notification the same pending intent.
            return PendingIntent.GetActivity(Application.Context, 0, startActivity, IntentFlags);
        }
    }

    public virtual void Handle(NotificationManager notificationManager)
    {
        CreateSummaryNotificationIfAvailable(notificationManager);
        
        var notification = CreateNotification(ContentTitle, ContentText);
        notificationManager.Notify(NotificationTypeTag, NotificationId, notification.Build());
    }

    protected void CreateSummaryNotificationIfAvailable(NotificationManager notificationManager)
    {
        if (!NotificationsGroupingAvailable) return;
    
        var summaryNotification = CreateSummaryNotification();
        notificationManager.Notify(NotificationTypeTag, SummaryNotificationId, summaryNotification.Build());
    }

    protected virtual NotificationCompat.Builder CreateSummaryNotification()
    {
        return new NotificationCompat.Builder(Application.Context, Channel)
            .SetContentIntent(PendingIntent)
            .SetAutoCancel(true)
            .SetSmallIcon(SmallIcon)
            .SetGroup(NotificationTypeTag)
            .SetVisibility((int)NotificationVisibility.Public)
            .SetGroupSummary(true);
    }

    protected virtual NotificationCompat.Builder CreateNotification(string contentTitle, string contentText)
    {
        return new NotificationCompat.Builder(Application.Context, Channel)
            .SetContentIntent(PendingIntent)
            .SetAutoCancel(true)
            .SetSmallIcon(SmallIcon)
            .SetContentTitle(contentTitle)
            .SetContentText(contentText)
            .SetGroupAlertBehavior(NotificationsGroupingAvailable ? NotificationCompat.GroupAlertSummary : NotificationCompat.GroupAlertAll)
            .SetPriority(NotificationCompat.PriorityMax)
            .SetVisibility((int)NotificationVisibility.Public)
            .SetGroup(NotificationTypeTag)
            .SetDefaults((int)NotificationDefaults.All);
    }
}
