// Stand-in for the Android SDK (no Android here): the stand-in's own plumbing: the phone's system services by name.
using Android.App;
using Android.Content;
using Android.Net;
using Android.Views.InputMethods;

namespace Android.StandIn;

internal static class SystemServices
{
    public static Java.Lang.Object? Get(string name) => name switch
    {
        Context.ConnectivityService => ConnectivityManager.Phone,
        Context.NotificationService => NotificationManager.Phone,
        Context.InputMethodService => InputMethodManager.Phone,
        _ => null,
    };
}
