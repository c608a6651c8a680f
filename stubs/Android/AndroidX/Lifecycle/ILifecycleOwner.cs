// Stand-in for AndroidX (no Android here): androidx.lifecycle.LifecycleOwner, something with a lifecycle (an activity, a fragment).
namespace AndroidX.Lifecycle;

public interface ILifecycleOwner
{
}
