// Stand-in for the phone as a program (no Android here): does the phone's part for the app and reads commands.
using Android.StandIn;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Views.Fragments;
using Waiter.Mobile.Core.UI.Pages.TextCameraWithoutManual;
using WaiterAndroid;

namespace AndroidHost;

/// <summary>
/// Boots the app as the phone does, then runs commands: "tap &lt;id or text&gt;", "hold &lt;id or text&gt;" (a long
/// tap), "type &lt;id&gt; &lt;text&gt;", "choose &lt;menu item id or title&gt;" (of the popup menu, the contextual bar or
/// a toolbar), "back", "show", "scan &lt;code&gt;" (the open camera page reads that code), "push &lt;notificationType&gt;
/// &lt;payload JSON&gt;" (a push message as the messaging service delivers it); "name#2" is the second view of that id or
/// text. Each answers with the screen once the app has settled.
/// </summary>
public static class PhoneHost
{
    /// <summary>
    /// Boots the app; with a link the phone opens the activity that handles it (as for a scanned code),
    /// else the launcher.
    /// </summary>
    public static string Start(string? link)
    {
        Phone.Boot(typeof(MainApplication));
        if (link is null)
            Phone.Launch();
        else
            Phone.OpenLink(link);
        return Show();
    }

    public static string Execute(string command)
    {
        var parts = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (parts.FirstOrDefault()?.ToLowerInvariant())
        {
            case "tap" when parts.Length > 1:
                var target = string.Join(' ', parts.Skip(1));
                if (Phone.Find(target) is not { } view || !Phone.Tap(view))
                    return $"nothing to tap: {target}";
                break;
            case "hold" when parts.Length > 1:
                var held = string.Join(' ', parts.Skip(1));
                if (Phone.Find(held) is not { } heldView || !Phone.LongTap(heldView))
                    return $"nothing to hold: {held}";
                break;
            case "choose" when parts.Length > 1:
                var item = string.Join(' ', parts.Skip(1));
                if (!Phone.Choose(item))
                    return $"no menu item: {item}";
                break;
            case "type" when parts.Length == 3:
                if (Phone.Find(parts[1]) is not { } field)
                    return $"no view: {parts[1]}";
                Phone.Type(field, parts[2]);
                break;
            case "scan" when parts.Length == 2:
                if (!Scan(parts[1]))
                    return "no camera page open";
                break;
            case "back":
                Phone.Back();
                break;
            case "show":
                break;
            case "push" when parts.Length == 3:
                Phone.ReceiveMessage(new Dictionary<string, string> { ["notificationType"] = parts[1], ["notificationPayload"] = parts[2] });
                break;
            default:
                return "commands: tap <id or text> | hold <id or text> | type <id> <text> | choose <menu item> | back | show | scan <code> | push <notificationType> <payload JSON>";
        }

        return Show();
    }

    /// <summary>
    /// What the phone's camera does when it reads a code: the open camera page's view model gets it.
    /// </summary>
    private static bool Scan(string code)
    {
        CameraWithoutManualViewModel? camera = null;
        MainThread.Run(() => camera = (Phone.Current as FragmentActivity)?.SupportFragmentManager.Fragments
            .OfType<MvxFragment>().Select(x => x.ViewModel).OfType<CameraWithoutManualViewModel>().LastOrDefault());
        if (camera is null)
            return false;
        MainThread.Run(() => _ = camera.Scanned(code));
        return true;
    }

    /// <summary>
    /// The screen once it stops changing: the app's work (requests to the server) runs on after a tap.
    /// </summary>
    public static string Show()
    {
        var screen = Describe();
        var quietSince = DateTime.UtcNow;
        var end = DateTime.UtcNow.AddSeconds(20);
        while (DateTime.UtcNow - quietSince < TimeSpan.FromMilliseconds(1500) && DateTime.UtcNow < end)
        {
            Thread.Sleep(100);
            var now = Describe();
            if (now != screen)
            {
                screen = now;
                quietSince = DateTime.UtcNow;
            }
        }

        return screen;
    }

    private static string Describe()
    {
        var notifications = Phone.Notifications.Where(x => !x.Notification.IsGroupSummary).Select(x =>
            $"notification: {x.Notification.Title}: {string.Join(" / ", x.Notification.Lines.Prepend(x.Notification.Text).Where(l => !string.IsNullOrEmpty(l)))}");
        return string.Join(Environment.NewLine, [$"== {Phone.Current?.GetType().Name}", Phone.Describe(), .. notifications]);
    }
}
