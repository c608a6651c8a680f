// Stand-in for the Android SDK (no Android here): android.content.Context, the app's and an activity's access to the phone.
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.StandIn;

namespace Android.Content;

public abstract class Context : Java.Lang.Object
{
    public const string ConnectivityService = "connectivity";
    public const string NotificationService = "notification";
    public const string InputMethodService = "input_method";

    protected Context()
    {
    }

    protected Context(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public virtual Context? ApplicationContext => Android.App.Application.Context;

    public virtual Resources? Resources => Resources.App;

    public virtual PackageManager? PackageManager => PackageManager.Phone;

    /// <summary>The phone's services by name: connectivity, notification and input_method; null for others.</summary>
    public virtual Java.Lang.Object? GetSystemService(string name) => SystemServices.Get(name);

    /// <summary>Started after the current UI work, as Android does; see Phone for the activity stack.</summary>
    public virtual void StartActivity(Intent? intent)
    {
        ArgumentNullException.ThrowIfNull(intent);
        ActivityStack.Start(intent);
    }
}
