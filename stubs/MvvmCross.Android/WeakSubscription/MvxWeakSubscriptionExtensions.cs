// Stand-in for MvvmCross' Android platform (not served here): subscribing to a view's event by name; disposing unsubscribes.
using System.Reflection;

namespace MvvmCross.Platforms.Android.WeakSubscription;

public static class MvxWeakSubscriptionExtensions
{
    public static IDisposable WeakSubscribe<TSource, TEventArgs>(this TSource source, string eventName, EventHandler<TEventArgs> eventHandler)
        where TSource : class
    {
        var eventInfo = typeof(TSource).GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public)
            ?? throw new ArgumentException($"{typeof(TSource).Name} has no event {eventName}.", nameof(eventName));
        // The handler is held strongly until Dispose, unlike MvvmCross, whose subscription holds
        // it weakly.
        eventInfo.AddEventHandler(source, eventHandler);
        return new Subscription(() => eventInfo.RemoveEventHandler(source, eventHandler));
    }

    private sealed class Subscription(Action unsubscribe) : IDisposable
    {
        public void Dispose() => unsubscribe();
    }
}
