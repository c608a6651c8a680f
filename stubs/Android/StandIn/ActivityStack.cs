// Stand-in for the Android SDK (no Android here): the stand-in's own plumbing: the phone's activity manager for the
// app's one task. It keeps the activity stack and moves activities through their lifecycle: the top one is created,
// started and resumed, the ones below are paused then stopped (a NoHistory one is finished instead), finished ones
// are stopped and destroyed. An activity class comes from the intent, or from the [Activity] + [IntentFilter]
// attributes of the app's activities for an ACTION_VIEW link or the launcher.
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android.StandIn;

internal static class ActivityStack
{
    private static readonly List<Activity> Stack = new();

    public static IReadOnlyList<Activity> Activities => Stack.ToList();

    public static Activity? Current => Stack.LastOrDefault(a => !a.IsFinishing);

    public static void Start(Intent intent) => MainThread.Post(() => StartNow(intent));

    public static void Settle() => MainThread.Post(SettleNow);

    /// <summary>
    /// A new process: the old one's activities are gone without running their lifecycle, as when the phone kills it.
    /// </summary>
    public static void Clear() => Stack.Clear();

    private static void StartNow(Intent intent)
    {
        var type = intent.ComponentType ?? Resolve(intent);
        var attribute = type.GetCustomAttribute<ActivityAttribute>();
        if (intent.Flags.HasFlag(ActivityFlags.ClearTask))
        {
            Stack.ForEach(a => a.IsFinishing = true);
        }

        var existing = Stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
        var launchMode = attribute?.LaunchMode ?? LaunchMode.Multiple;
        var reuse = launchMode is LaunchMode.SingleTask or LaunchMode.SingleInstance
            || intent.Flags.HasFlag(ActivityFlags.ClearTop)
            || ((launchMode == LaunchMode.SingleTop || intent.Flags.HasFlag(ActivityFlags.SingleTop)) && existing == Current);
        if (existing != null && reuse)
        {
            Stack.Skip(Stack.IndexOf(existing) + 1).ToList().ForEach(a => a.IsFinishing = true);
            existing.PerformNewIntent(intent);
            SettleNow();
            return;
        }

        var activity = (Activity)Activator.CreateInstance(type)!;
        activity.Intent = intent;
        activity.NoHistory = attribute?.NoHistory == true || intent.Flags.HasFlag(ActivityFlags.NoHistory);
        Stack.Add(activity);
        SettleNow();
    }

    private static void SettleNow()
    {
        while (true)
        {
            var top = Current;
            foreach (var below in Stack.Where(a => a != top && a.State == ActivityState.Resumed).ToList())
            {
                below.PerformPause();
            }

            // One step at a time: a step may finish the top activity (e.g. Finish() in OnCreate).
            switch (top?.State)
            {
                case ActivityState.Initialized:
                    top.PerformCreate();
                    continue;
                case ActivityState.Created or ActivityState.Stopped:
                    top.PerformStart();
                    continue;
                case ActivityState.Started or ActivityState.Paused:
                    top.PerformResume();
                    continue;
            }

            foreach (var below in Stack.Where(a => a != top && a.State != ActivityState.Initialized).ToList())
            {
                below.IsFinishing |= below.NoHistory;
                if (below.State is ActivityState.Started or ActivityState.Paused)
                {
                    below.PerformStop();
                }
            }

            var finished = Stack.Where(a => a.IsFinishing).ToList();
            if (finished.Count == 0)
            {
                return;
            }

            foreach (var activity in finished)
            {
                Stack.Remove(activity);
                if (activity.State != ActivityState.Initialized)
                {
                    activity.PerformDestroy();
                }

                Phone.Dialogs.Where(d => d.Context == activity).ToList().ForEach(d => d.Dismiss());
            }
        }
    }

    private static Type Resolve(Intent intent)
    {
        var activities = AppResources.AppAssembly?.GetTypes().Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract) ?? [];
        var found = intent.Action switch
        {
            Intent.ActionMain => activities.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true),
            Intent.ActionView when intent.Data != null => activities.FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f =>
                f.Actions.Contains(Intent.ActionView)
                && string.Equals(f.DataScheme, intent.Data.Scheme, StringComparison.OrdinalIgnoreCase)
                && (f.DataHost == null || string.Equals(f.DataHost, intent.Data.Host, StringComparison.OrdinalIgnoreCase)))),
            _ => null,
        };
        return found ?? throw new ActivityNotFoundException($"No Activity found to handle {intent}");
    }
}
