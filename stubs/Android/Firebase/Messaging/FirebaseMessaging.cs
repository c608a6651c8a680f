// Stand-in for Firebase (no Android here): Firebase Cloud Messaging's token. The stand-in phone's token is made once
// per process from a new Guid, in the fixed form "standin-fcm:<guid>".
namespace Firebase.Messaging;

public sealed class FirebaseMessaging : Java.Lang.Object
{
    private static readonly string Token = $"standin-fcm:{Guid.NewGuid():N}";

    private FirebaseMessaging()
    {
    }

    public static FirebaseMessaging Instance { get; } = new();

    /// <summary>A task that has the token (a Java.Lang.String) as its result.</summary>
    public Android.Gms.Tasks.Task GetToken() => new(new Java.Lang.String(Token));
}
