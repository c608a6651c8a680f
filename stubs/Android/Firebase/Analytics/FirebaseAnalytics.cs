// Stand-in for Firebase (no Android here): Firebase Analytics; the stand-in phone sends no analytics.
using Android.Content;
using Android.OS;

namespace Firebase.Analytics;

public sealed class FirebaseAnalytics : Java.Lang.Object
{
    private static readonly FirebaseAnalytics Phone = new();

    private FirebaseAnalytics()
    {
    }

    public static FirebaseAnalytics GetInstance(Context context) => Phone;

    public void LogEvent(string name, Bundle? parameters)
    {
    }

    public void SetUserId(string? id)
    {
    }

    public void SetUserProperty(string name, string? value)
    {
    }
}
