// Stand-in for the Android SDK (no Android here): the stand-in's own plumbing: the phone's UI thread. There is no
// looper thread: whichever thread holds this gate is the UI thread for that time, so UI work from any thread runs
// one piece at a time. Posted work (starting activities, fragment transactions) waits until the UI work in
// progress is done, as on Android.
namespace Android.StandIn;

public static class MainThread
{
    private static readonly object Gate = new();
    private static readonly Queue<Action> Posted = new();

    public static bool IsMainThread => Monitor.IsEntered(Gate);

    /// <summary>Runs the action now as UI work (waiting for UI work on other threads), then what it posted.</summary>
    public static void Run(Action action)
    {
        if (IsMainThread)
        {
            action();
            return;
        }

        lock (Gate)
        {
            action();
            Drain();
        }
    }

    /// <summary>Runs the action after the UI work in progress on this thread, or now when there is none.</summary>
    public static void Post(Action action)
    {
        var nested = IsMainThread;
        lock (Gate)
        {
            Posted.Enqueue(action);
            if (!nested)
            {
                Drain();
            }
        }
    }

    private static void Drain()
    {
        while (Posted.TryDequeue(out var next))
        {
            next();
        }
    }
}
