/*
 * Supplies the Android side of external push notifications. It identifies the platform as FCM
 * Android and fetches the device's FCM token from Firebase Messaging, converting the returned Java
 * string to a .NET string.
 */
using System.Threading.Tasks;
using Android.Gms.Extensions;
using Arbus.Network;
using Firebase.Messaging;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.External;
using Waiter.Shared.Domain;

namespace WaiterAndroid.Infrastructure.Notifications;

public class AppExternalPushNotifications : ExternalPushNotifications
{
    public AppExternalPushNotifications(IHttpClientContext httpContext)
        : base(httpContext)
    { }

    public override FcmPlatform FcmPlatform => FcmPlatform.FcmAndroid;

    public override async Task<string?> GetFcmToken()
    {
        // ConfigureAwait(false) lets the rest of the method continue without returning to the
        // caller's context.
        var fcmToken = await FirebaseMessaging.Instance.GetToken().AsAsync<Java.Lang.String>().ConfigureAwait(false);

        return fcmToken.ToString();
    }
}
