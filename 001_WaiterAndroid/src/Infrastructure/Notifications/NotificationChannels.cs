/*
 * Registers the app's three notification channels with the Android notification manager: external,
 * in-app and out-of-stock list. Create fetches the manager once from the given context and passes
 * it to one method per channel. Each method returns early below API 26 and skips registration when
 * the manager is null. All three channels use high importance, public lock-screen visibility and
 * vibration, and the in-app channel also drops sound and uses its own vibration pattern.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Waiter.Shared.Resources;

namespace WaiterAndroid.Infrastructure.Notifications
{
    public static class NotificationChannels
    {
        public static void Create(Context context)
        {
            // The as-cast yields null instead of throwing when the service is not a
            // NotificationManager, which is why every helper accepts a nullable manager.
            var notificationMgr = context.GetSystemService(Context.NotificationService) as NotificationManager;
            CreateExternalChannel(notificationMgr);
            CreateInAppChannel(notificationMgr);
            CreateOutOfStockListChannel(notificationMgr);
        }

        private static void CreateExternalChannel(NotificationManager? notificationManager)
        {
            // Notification channels are only created on API 26 and later; on older versions this
            // method does nothing.
            if (!OperatingSystem.IsAndroidVersionAtLeast(26))
            {
                return;
            }

            // create common notifications chanell
            var externalChannel = new NotificationChannel(
                WaiterNotificationChannels.External,
                Translate.notification_channel_external,
                NotificationImportance.High)
            {
                LockscreenVisibility = NotificationVisibility.Public,
            };

            externalChannel.EnableVibration(true);

            notificationManager?.CreateNotificationChannel(externalChannel);
        }

        private static void CreateInAppChannel(NotificationManager? notificationManager)
        {
            if (!OperatingSystem.IsAndroidVersionAtLeast(26))
            {
                return;
            }

            // create waiter calls channell
            var inAppChannel = new NotificationChannel(
                WaiterNotificationChannels.InApp,
                Translate.notification_channel_inapp,
                NotificationImportance.High)
            {
                LockscreenVisibility = NotificationVisibility.Public,
            };

            // Passing null for the sound removes the channel's sound, leaving vibration as its
            // only alert.
            inAppChannel.SetSound(null, null);
            // The values are durations in milliseconds: wait 500, vibrate 500, then pause 500.
            inAppChannel.SetVibrationPattern(new long[] { 500, 500, 500 });
            inAppChannel.EnableVibration(true);

            notificationManager?.CreateNotificationChannel(inAppChannel);
        }

        private static void CreateOutOfStockListChannel(NotificationManager? notificationManager)
        {
            if (!OperatingSystem.IsAndroidVersionAtLeast(26))
            {
                return;
            }

            // This channel registers under the out-of-stock list id and takes its visible name
            // from the OutOfStockList translation string.
            var stopListChannel = new NotificationChannel(
                WaiterNotificationChannels.OutOfStockList,
                Translate.OutOfStockList,
                NotificationImportance.High)
            {
                LockscreenVisibility = NotificationVisibility.Public,
            };

            stopListChannel.EnableVibration(true);

            notificationManager?.CreateNotificationChannel(stopListChannel);
        }
    }
}
