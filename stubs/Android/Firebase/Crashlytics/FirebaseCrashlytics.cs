// Stand-in for Firebase (no Android here): Firebase Crashlytics; the stand-in phone sends no crash reports.
namespace Firebase.Crashlytics;

public sealed class FirebaseCrashlytics : Java.Lang.Object
{
    private FirebaseCrashlytics()
    {
    }

    public static FirebaseCrashlytics Instance { get; } = new();

    public void SetUserId(string identifier)
    {
    }

    public void Log(string message)
    {
    }
}
