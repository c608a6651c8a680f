// Stand-in for the Android SDK (no Android here): android.app.Activity, a screen; the stand-in phone (Android.StandIn) runs its lifecycle.
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.App;

public class Activity : Context
{
    /// <summary>android.R.id.content, the frame an activity's content view goes in.</summary>
    internal const int ContentId = 0x01020002;

    private readonly FrameLayout _content;

    public Activity()
    {
        _content = new FrameLayout(this) { Id = ContentId };
        Window = new Window(_content);
    }

    public Intent? Intent { get; set; }

    public Application Application => (Application)Android.App.Application.Context;

    public Window Window { get; }

    public LayoutInflater LayoutInflater => LayoutInflater.From(this);

    public View? CurrentFocus => Window.DecorView.FindFocus();

    /// <summary>Resumed and not covered by a dialog.</summary>
    public bool HasWindowFocus => State == ActivityState.Resumed && !Phone.Dialogs.Any(d => d.Context == this);

    public bool IsFinishing { get; internal set; }

    internal ActivityState State { get; private set; }

    internal bool NoHistory { get; set; }

    public virtual void SetContentView(int layoutResID)
    {
        _content.RemoveAllViews();
        LayoutInflater.Inflate(layoutResID, _content, true);
    }

    public virtual void SetContentView(View? view)
    {
        _content.RemoveAllViews();
        if (view != null)
        {
            _content.AddView(view);
        }
    }

    public View? FindViewById(int id) => Window.DecorView.FindViewById(id);

    public T? FindViewById<T>(int id)
        where T : View
        => Window.DecorView.FindViewById<T>(id);

    /// <summary>Marks the activity finishing; the phone takes it off the stack after the current UI work.</summary>
    public virtual void Finish()
    {
        IsFinishing = true;
        ActivityStack.Settle();
    }

    public virtual void OnBackPressed() => Finish();

    public void RunOnUiThread(Action action) => MainThread.Run(action);

    /// <summary>The contextual bar on screen, if any.</summary>
    internal ActionMode? CurrentActionMode { get; private set; }

    /// <summary>Null when the callback's OnCreateActionMode declines; a bar already on screen is finished first.</summary>
    public ActionMode? StartActionMode(ActionMode.ICallback? callback)
    {
        CurrentActionMode?.Finish();
        var mode = new Bar(this) { Callback = callback };
        if (callback?.OnCreateActionMode(mode, mode.Menu) != true)
        {
            return null;
        }

        CurrentActionMode = mode;
        return mode;
    }

    /// <summary>
    /// Overrides of these lifecycle methods need not call the base here, unlike Android, which
    /// throws SuperNotCalledException when OnCreate, OnStart, OnResume, OnPause, OnStop or
    /// OnDestroy skips it.
    /// </summary>
    protected virtual void OnCreate(Bundle? savedInstanceState)
    {
    }

    protected virtual void OnNewIntent(Intent? intent)
    {
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void OnRestart()
    {
    }

    protected virtual void OnResume()
    {
    }

    protected virtual void OnPause()
    {
    }

    protected virtual void OnStop()
    {
    }

    protected virtual void OnDestroy()
    {
    }

    internal virtual void PerformCreate()
    {
        State = ActivityState.Created;
        // The saved state is always null in this stub, so code that restores from a bundle never
        // runs, unlike Android, which passes the saved bundle when it recreates an activity.
        OnCreate(null);
    }

    internal void PerformNewIntent(Intent intent)
    {
        OnNewIntent(intent);
    }

    internal virtual void PerformStart()
    {
        if (State == ActivityState.Stopped)
        {
            OnRestart();
        }

        State = ActivityState.Started;
        OnStart();
    }

    internal virtual void PerformResume()
    {
        State = ActivityState.Resumed;
        OnResume();
    }

    internal virtual void PerformPause()
    {
        State = ActivityState.Paused;
        OnPause();
    }

    internal virtual void PerformStop()
    {
        State = ActivityState.Stopped;
        OnStop();
    }

    internal virtual void PerformDestroy()
    {
        State = ActivityState.Destroyed;
        OnDestroy();
    }

    private sealed class Bar(Activity activity) : ActionMode
    {
        public override IMenu? Menu { get; } = new AndroidX.AppCompat.View.Menu.MenuBuilder(activity);

        public override void Finish()
        {
            if (activity.CurrentActionMode == this)
            {
                activity.CurrentActionMode = null;
                Callback?.OnDestroyActionMode(this);
            }
        }
    }
}

internal enum ActivityState
{
    Initialized,
    Created,
    Started,
    Resumed,
    Paused,
    Stopped,
    Destroyed,
}
