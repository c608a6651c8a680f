// Stand-in for Firebase (no Android here): the service that receives Firebase Cloud Messaging's messages; the
// stand-in phone hands them over through Phone.ReceiveMessage.
namespace Firebase.Messaging;

public class FirebaseMessagingService : Android.App.Service
{
    public virtual void OnMessageReceived(RemoteMessage message)
    {
    }
}
