// Stand-in for the Android SDK (no Android here): the stand-in's own plumbing, no Android API: the phone as a host
// program (or a test) drives it. Boot the app, launch its launcher activity, open a link, press back, tap, long tap,
// type, choose a menu item, read the current screen's views, menus, open dialogs and posted notifications, deliver a push message. Everything runs as UI work
// (see MainThread), so a call returns once the phone has settled.
using System.Globalization;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.View.Menu;
using AndroidX.AppCompat.Widget;

namespace Android.StandIn;

public static class Phone
{
    private static readonly Dictionary<int, string> FrameworkIds = new()
    {
        [0x01020002] = "android:id/content",
        [0x0102000b] = "android:id/message",
        [0x01020016] = "android:id/title",
        [0x01020019] = "android:id/button1",
        [0x0102001a] = "android:id/button2",
        [0x0102001b] = "android:id/button3",
    };

    /// <summary>The activities of the app's task, bottom first.</summary>
    public static IReadOnlyList<Activity> Activities => OnUi(() => ActivityStack.Activities);

    /// <summary>The activity on top, the one on screen; null before the first start or after the last finish.</summary>
    public static Activity? Current => OnUi(() => ActivityStack.Current);

    /// <summary>The dialogs showing, in the order they were shown.</summary>
    public static IReadOnlyList<Dialog> Dialogs => OnUi(() => OpenDialogs.ToList());

    public static IReadOnlyList<PostedNotification> Notifications => NotificationManager.Phone.Posted;

    internal static List<Dialog> OpenDialogs { get; } = new();

    /// <summary>The popup menu showing, if any.</summary>
    internal static PopupMenu? Popup { get; set; }

    /// <summary>
    /// Starts the app's process: creates the Application subclass and runs its OnCreate. The phone has a language:
    /// where the host's culture is the invariant one, the phone's is en-US.
    /// </summary>
    public static Application Boot(Type applicationType)
    {
        if (CultureInfo.CurrentCulture.Equals(CultureInfo.InvariantCulture))
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentCulture;
        }

        var application = (Application)(applicationType.GetConstructor(System.Type.EmptyTypes)?.Invoke(BindingFlags.DoNotWrapExceptions, null, [], null)
            ?? Activator.CreateInstance(applicationType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, [(nint)0, Runtime.JniHandleOwnership.DoNotTransfer], null)!);
        MainThread.Run(() =>
        {
            ActivityStack.Clear();
            OpenDialogs.Clear();
            Popup = null;
            Application.Current = application;
            application.OnCreate();
        });
        return application;
    }

    /// <summary>Boots the assembly's Application subclass (the one marked [Application] if there are several).</summary>
    public static Application Boot(Assembly appAssembly)
    {
        var types = appAssembly.GetTypes().Where(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract).ToList();
        return Boot(types.FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute))) ?? types.Single());
    }

    /// <summary>What the launcher icon does: starts the [Activity(MainLauncher = true)] activity.</summary>
    public static Activity? Launch() => StartAndSettle(new Intent(Intent.ActionMain).AddFlags(ActivityFlags.NewTask));

    public static Activity? Launch(Type activityType) => StartAndSettle(new Intent(Application.Context, activityType));

    /// <summary>What a scanned code or tapped link does: an ACTION_VIEW intent for the activity whose [IntentFilter] takes it.</summary>
    public static Activity? OpenLink(string uri) => StartAndSettle(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri)));

    /// <summary>
    /// Closes the popup menu or the contextual bar, else cancels the top dialog if it is cancelable, else the current
    /// activity handles back.
    /// </summary>
    public static void Back() => MainThread.Run(() =>
    {
        if (Popup != null)
        {
            Popup = null;
        }
        else if (ActivityStack.Current?.CurrentActionMode is { } mode)
        {
            mode.Finish();
        }
        else if (OpenDialogs.LastOrDefault() is { } dialog)
        {
            dialog.OnBackPressed();
        }
        else
        {
            ActivityStack.Current?.OnBackPressed();
        }
    });

    /// <summary>
    /// Taps a view on screen: the touch goes to it or to its nearest clickable parent, as on Android. False when
    /// that view is disabled, there is none, or nothing listens to its clicks.
    /// </summary>
    public static bool Tap(View view) => OnUi(() =>
    {
        if (!view.IsShown)
        {
            throw new InvalidOperationException($"{Describe(view)} is not on screen.");
        }

        View? target = view;
        while (target is { Clickable: false })
        {
            target = target.Parent;
        }

        return target is { Enabled: true } && target.PerformClick();
    });

    /// <summary>
    /// Long-taps a view on screen: the touch goes to it or to its nearest clickable or long-clickable parent. False
    /// when nothing handles the long click.
    /// </summary>
    public static bool LongTap(View view) => OnUi(() =>
    {
        View? target = view;
        while (target is { Clickable: false, LongClickable: false })
        {
            target = target.Parent;
        }

        return view.IsShown && target is { Enabled: true } && target.PerformLongClick();
    });

    /// <summary>
    /// Chooses a shown menu item by its id name or title: of the popup menu if one shows, else of the contextual bar,
    /// else of a toolbar on screen. False when there is no such item.
    /// </summary>
    public static bool Choose(string idNameOrTitle) => OnUi(() =>
    {
        bool Matches((int Id, string? Title) item) => IdName(item.Id) == idNameOrTitle || item.Title == idNameOrTitle;
        if (Popup is { } popup)
        {
            Popup = null;
            return ((MenuBuilder)popup.Menu).Choose(Matches, item => popup.Listener?.OnMenuItemClick(item) == true);
        }

        if (ActivityStack.Current?.CurrentActionMode is { } mode)
        {
            var item = ((MenuBuilder)mode.Menu!).VisibleItems.FirstOrDefault(Matches);
            return item.Id != 0 && mode.Callback?.OnActionItemClicked(mode, mode.Menu!.FindItem(item.Id)) == true;
        }

        var toolbar = Screen().Select(v => v.View).OfType<Toolbar>().LastOrDefault(t => ((MenuBuilder)t.Menu).VisibleItems.Any(Matches));
        return toolbar?.Listener?.OnMenuItemClick(toolbar.Menu.FindItem(((MenuBuilder)toolbar.Menu).VisibleItems.First(Matches).Id)) == true;
    });

    /// <summary>Focuses a text field on screen and replaces its text, as typing does.</summary>
    public static void Type(View view, string text) => MainThread.Run(() =>
    {
        if (view is not EditText editText || !view.IsShown || !view.Enabled)
        {
            throw new InvalidOperationException($"{Describe(view)} is no text field on screen.");
        }

        // A number field's keyboard has digits only (and the point where it takes decimals): letters type nothing.
        if ((editText.InputType & (InputTypes)0xF) == InputTypes.ClassNumber)
        {
            text = string.Concat(text.Where(c => char.IsAsciiDigit(c) || (c == '.' && editText.InputType.HasFlag(InputTypes.NumberFlagDecimal))));
            if (text.Length == 0)
            {
                return;
            }
        }

        editText.RequestFocus();
        editText.Text = text;
    });

    /// <summary>Starts the notification's content intent; an auto-cancel notification goes away.</summary>
    public static void TapNotification(PostedNotification posted) => MainThread.Run(() =>
    {
        if (posted.Notification.AutoCancel)
        {
            NotificationManager.Phone.Cancel(posted.Tag, posted.Id);
        }

        if (posted.Notification.ContentIntent is { } pending)
        {
            ActivityStack.Start(pending.Intent);
        }
    });

    /// <summary>
    /// What Firebase Cloud Messaging does with a data message: the app's service for MESSAGING_EVENT gets it, off the
    /// UI thread.
    /// </summary>
    public static void ReceiveMessage(IDictionary<string, string> data)
    {
        var service = AppResources.AppAssembly?.GetTypes().First(t => t.GetCustomAttributes<IntentFilterAttribute>()
            .Any(f => f.Actions.Contains("com.google.firebase.MESSAGING_EVENT")));
        ((Firebase.Messaging.FirebaseMessagingService)Activator.CreateInstance(service!)!).OnMessageReceived(new Firebase.Messaging.RemoteMessage(data));
    }

    /// <summary>The visible views of the current activity, then of each open dialog, with their depth in the tree.</summary>
    public static IReadOnlyList<(View View, int Depth)> Screen() => OnUi(() =>
    {
        var roots = new[] { ActivityStack.Current?.Window.DecorView }.Concat(OpenDialogs.Select(d => d.Window.DecorView));
        var views = new List<(View, int)>();
        foreach (var root in roots.OfType<View>())
        {
            Walk(root, 0, views);
        }

        return views;
    });

    /// <summary>
    /// The topmost visible view whose id name (e.g. "login_button") or text is the given one; "name#2" is the second
    /// such view from the top of the screen.
    /// </summary>
    public static View? Find(string idNameOrText)
    {
        var hash = idNameOrText.LastIndexOf('#');
        var nth = hash > 0 && int.TryParse(idNameOrText[(hash + 1)..], out var n) ? n : 0;
        var name = nth > 0 ? idNameOrText[..hash] : idNameOrText;
        var found = Screen().Select(v => v.View).Where(v => IdName(v.Id) == name || (v as TextView)?.Text == name).ToList();
        return nth > 0 ? found.ElementAtOrDefault(nth - 1) : found.LastOrDefault();
    }

    /// <summary>The name of an id of the app's Resource.Id class (or a framework id); null for none.</summary>
    public static string? IdName(int id)
        => FrameworkIds.TryGetValue(id, out var name) ? name : AppResources.NameOf(id) is ("id", var idName) ? idName : null;

    /// <summary>
    /// The screen as text, a view a line: type, #id, "text", hint, state and a toolbar's menu items; then the
    /// contextual bar's and the popup menu's items.
    /// </summary>
    public static string Describe() => OnUi(() =>
    {
        var lines = Screen().Select(v => new string(' ', 2 * v.Depth) + Describe(v.View)).ToList();
        if (ActivityStack.Current?.CurrentActionMode is { } mode)
        {
            lines.Add($"action bar \"{mode.Title}\":{Describe(mode.Menu!)}");
        }

        if (Popup != null)
        {
            lines.Add($"popup menu:{Describe(Popup.Menu)}");
        }

        return string.Join(Environment.NewLine, lines);
    });

    private static string Describe(IMenu menu)
        => string.Concat(((MenuBuilder)menu).VisibleItems.Select(i => $" {IdName(i.Id)} \"{i.Title}\""));

    /// <summary>Polls the condition as UI work until it holds; false when the timeout (5 s by default) passes first.</summary>
    public static bool WaitUntil(Func<bool> condition, TimeSpan? timeout = null)
    {
        var end = DateTime.UtcNow + (timeout ?? TimeSpan.FromSeconds(5));
        while (!OnUi(condition))
        {
            if (DateTime.UtcNow > end)
            {
                return false;
            }

            Thread.Sleep(20);
        }

        return true;
    }

    private static string Describe(View view)
    {
        var text = new StringBuilder(view.GetType().Name);
        if (IdName(view.Id) is { } id)
        {
            text.Append(" #").Append(id);
        }

        if (view is TextView textView)
        {
            text.Append(" \"").Append(textView.Text).Append('"');
            if (textView.Text.Length == 0 && textView.Hint != null)
            {
                text.Append(" hint \"").Append(textView.Hint).Append('"');
            }
        }

        if (view is Toolbar toolbar)
        {
            if (toolbar.Title != null)
            {
                text.Append(" \"").Append(toolbar.Title).Append('"');
            }

            text.Append(" menu:").Append(Describe(toolbar.Menu));
        }

        if (view is CompoundButton { Checked: true })
        {
            text.Append(" [checked]");
        }

        return view.Enabled ? text.ToString() : text.Append(" [disabled]").ToString();
    }

    private static void Walk(View view, int depth, List<(View, int)> views)
    {
        if (view.Visibility != ViewStates.Visible)
        {
            return;
        }

        views.Add((view, depth));
        for (var i = 0; view is ViewGroup group && i < group.ChildCount; i++)
        {
            Walk(group.GetChildAt(i)!, depth + 1, views);
        }
    }

    private static Activity? StartAndSettle(Intent intent)
    {
        MainThread.Run(() => ActivityStack.Start(intent));
        return Current;
    }

    private static T OnUi<T>(Func<T> read)
    {
        var result = default(T)!;
        MainThread.Run(() => result = read());
        return result;
    }
}
