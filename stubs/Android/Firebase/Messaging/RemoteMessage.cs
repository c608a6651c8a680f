// Stand-in for Firebase (no Android here): a Firebase Cloud Messaging message; a data message's pairs are its Data.
namespace Firebase.Messaging;

public sealed class RemoteMessage : Java.Lang.Object
{
    internal RemoteMessage(IDictionary<string, string> data) => Data = data;

    public IDictionary<string, string> Data { get; }
}
