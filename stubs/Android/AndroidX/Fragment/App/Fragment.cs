// Stand-in for AndroidX (no Android here): androidx.fragment.app.Fragment, a part of an activity's screen; its FragmentManager runs its lifecycle.
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;

namespace AndroidX.Fragment.App;

public class Fragment : Java.Lang.Object, ILifecycleOwner
{
    public FragmentActivity? Activity { get; internal set; }

    public Context? Context => Activity;

    /// <summary>The root view OnCreateView returned, while the fragment has one.</summary>
    public View? View { get; internal set; }

    public bool IsResumed => State == FragmentState.Resumed;

    /// <summary>The id of the container view the fragment is in; 0 for none (a dialog).</summary>
    public int Id { get; internal set; }

    public string? Tag { get; internal set; }

    internal FragmentManager? Manager { get; set; }

    internal FragmentState State { get; set; }

    /// <summary>Taken off the screen by a transaction on the back stack; popping it brings the fragment back.</summary>
    internal bool InBackStack { get; set; }

    public virtual void OnAttach(Context context)
    {
    }

    public virtual void OnCreate(Bundle? savedInstanceState)
    {
    }

    public virtual View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState) => null;

    public virtual void OnViewCreated(View view, Bundle? savedInstanceState)
    {
    }

    public virtual void OnStart()
    {
    }

    public virtual void OnResume()
    {
    }

    public virtual void OnPause()
    {
    }

    public virtual void OnStop()
    {
    }

    public virtual void OnDestroyView()
    {
    }

    public virtual void OnDestroy()
    {
    }

    public virtual void OnDetach()
    {
    }

    internal virtual View? PerformCreateView(LayoutInflater inflater, ViewGroup? container) => OnCreateView(inflater, container, null);

    internal virtual void PerformStart() => OnStart();

    internal virtual void PerformDestroyView() => OnDestroyView();
}

internal enum FragmentState
{
    None,
    Created,
    ViewCreated,
    Started,
    Resumed,
}
