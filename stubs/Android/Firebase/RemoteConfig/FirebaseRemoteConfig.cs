// Stand-in for Firebase (no Android here): Remote Config. The stand-in phone reaches no Remote Config service, so no
// update ever comes and each value is its default. Its tiny types share this file.
namespace Firebase.RemoteConfig;

public sealed class FirebaseRemoteConfig : Java.Lang.Object
{
    private FirebaseRemoteConfig()
    {
    }

    public static FirebaseRemoteConfig Instance { get; } = new();

    /// <summary>Makes the last fetched values the ones read; a task that has succeeded.</summary>
    public Android.Gms.Tasks.Task Activate() => new(null);

    public void AddOnConfigUpdateListener(IConfigUpdateListener listener)
    {
    }

    public bool GetBoolean(string key) => false;
}

public interface IConfigUpdateListener
{
    void OnError(FirebaseRemoteConfigException exception);

    void OnUpdate(ConfigUpdate configUpdate);
}

public sealed class ConfigUpdate : Java.Lang.Object
{
    private ConfigUpdate()
    {
    }
}

public sealed class FirebaseRemoteConfigException : Exception
{
}
