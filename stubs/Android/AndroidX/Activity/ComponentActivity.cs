// Stand-in for AndroidX (no Android here): androidx.activity.ComponentActivity, an activity whose back press goes through its dispatcher.
using AndroidX.Lifecycle;

namespace AndroidX.Activity;

public class ComponentActivity : Android.App.Activity, IOnBackPressedDispatcherOwner, ILifecycleOwner
{
    public ComponentActivity() => OnBackPressedDispatcher = new OnBackPressedDispatcher(base.OnBackPressed);

    public OnBackPressedDispatcher OnBackPressedDispatcher { get; }

    /// <summary>The last enabled callback handles it; with none the activity finishes.</summary>
    public override void OnBackPressed() => OnBackPressedDispatcher.OnBackPressed();
}
