/*
 * Back-press callback that first offers the press to the supplied function. When the function
 * returns false, the callback disables itself and dispatches the press again so another handler
 * receives it.
 */
using AndroidX.Activity;

namespace WaiterAndroid.UI.SeedWork;

public class AppBackPressedCallback : OnBackPressedCallback
{
    private readonly IOnBackPressedDispatcherOwner activity;
    private readonly Func<bool> action;

    public AppBackPressedCallback(IOnBackPressedDispatcherOwner activity, Func<bool> action) : base(true)
    {
        this.activity = activity;
        this.action = action;
    }

    public override void HandleOnBackPressed()
    {
        if (!action())
        {
            // Disabling comes before re-dispatching so the dispatcher does not call this callback
            // again. Nothing here re-enables it.
            Enabled = false;
            activity.OnBackPressedDispatcher.OnBackPressed();
        }
    }
}
