/*
 * Receives Firebase push messages as a non-exported Android service. It asks
 * NotificationHandlerFactory for a handler that matches the message and lets that handler post
 * through the system notification manager. Unrecognised types yield a null handler and are
 * skipped, and any exception is logged and swallowed so that one bad message does not stop
 * processing.
 */
using Android.App;
using Firebase.Messaging;
using Microsoft.Extensions.Logging;
using System;
using Waiter.Mobile.Core.Infrastructure.Logging;

namespace WaiterAndroid.Infrastructure.Notifications
{
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [Service(Exported = false)]
    public class MessagingService : FirebaseMessagingService
    {
        private static ILogger<MessagingService> Logger => LogHost.GetLogger<MessagingService>();

        private NotificationManager NotificationManager => (NotificationManager)GetSystemService(NotificationService);

        public override void OnMessageReceived(RemoteMessage message)
        {
            try
            {
                NotificationHandlerFactory.GetHandler(message)?.Handle(NotificationManager);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Failed to process notification.");
            }
        }
    }
}
