using Android.StandIn;
using AndroidHost;
using MvvmCross;
using PluginServer;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.Local;
using WaiterAndroid.UI.Pages.MainPage;

namespace Waiter.Tests.Android;

/// <summary>
/// Boots the phone on a fresh settings folder with the server's fast-connect link, as the camera opens it.
/// </summary>
internal static class PhoneSession
{
    private static ILocalPushNotifications? _localPush;

    /// <summary>False when the orders screen and its tables (its last first request) did not show in time.</summary>
    public static bool Open(PluginServerHost server, string pin)
    {
        Environment.SetEnvironmentVariable("WAITER_DATA_DIR", Directory.CreateTempSubdirectory("waiter-").FullName);
        Environment.SetEnvironmentVariable("WAITER_DEVICE_REGISTRY", server.Address.ToString().TrimEnd('/'));
        PhoneHost.Start(Link(server, pin));
        _localPush = Mvx.IoCProvider!.Resolve<ILocalPushNotifications>();
        if (!Phone.WaitUntil(() => Phone.Current is MainActivity && Phone.Find("table_name") != null, TimeSpan.FromSeconds(20)))
            return false;

        // A former session's request to its stopped server alerts on this phone: it is no alert of this session.
        foreach (var _ in Phone.Dialogs)
            Phone.Back();
        return true;
    }

    /// <summary>
    /// Ends the waiter's session, so the app stops calling the test's server once it is gone.
    /// </summary>
    public static void Close() => _localPush?.RemoveDevice();

    public static string Link(PluginServerHost server, string pin)
        => $"waiter://fast-connect?host={server.Address.Host}&port={server.Address.Port}&pin={pin}";
}
