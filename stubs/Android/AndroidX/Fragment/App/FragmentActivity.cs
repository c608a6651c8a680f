// Stand-in for AndroidX (no Android here): androidx.fragment.app.FragmentActivity, an activity whose fragments follow its lifecycle.
using AndroidX.Activity;

namespace AndroidX.Fragment.App;

/// <summary>
/// Creation, start and resume reach the fragments after the activity's own step, while pause, stop
/// and destroy reach them before it.
/// </summary>
public class FragmentActivity : ComponentActivity
{
    public FragmentActivity() => SupportFragmentManager = new FragmentManager(this);

    public FragmentManager SupportFragmentManager { get; }

    internal override void PerformCreate()
    {
        base.PerformCreate();
        SupportFragmentManager.Sync();
    }

    internal override void PerformStart()
    {
        base.PerformStart();
        SupportFragmentManager.Sync();
    }

    internal override void PerformResume()
    {
        base.PerformResume();
        SupportFragmentManager.Sync();
    }

    internal override void PerformPause()
    {
        SupportFragmentManager.Sync(Android.App.ActivityState.Paused);
        base.PerformPause();
    }

    internal override void PerformStop()
    {
        SupportFragmentManager.Sync(Android.App.ActivityState.Stopped);
        base.PerformStop();
    }

    internal override void PerformDestroy()
    {
        SupportFragmentManager.Sync(Android.App.ActivityState.Destroyed);
        base.PerformDestroy();
    }
}
