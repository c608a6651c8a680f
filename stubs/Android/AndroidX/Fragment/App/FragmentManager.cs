// Stand-in for AndroidX (no Android here): androidx.fragment.app.FragmentManager: runs transactions (after the
// current UI work, as commit does), keeps the back stack, moves fragments through their lifecycle with the
// activity's, attaches their views to the container views and tells registered lifecycle callbacks.
using Android.App;
using Android.Views;
using AndroidX.Activity;

namespace AndroidX.Fragment.App;

/// <summary>
/// Fragments get no saved state and no animations, only two lifecycle callbacks are reported, and a
/// missing container throws InvalidOperationException where AndroidX throws
/// IllegalArgumentException; otherwise transactions, the back stack and back presses follow
/// AndroidX's order.
/// </summary>
public class FragmentManager : Java.Lang.Object
{
    public const int PopBackStackInclusive = 1;

    private readonly FragmentActivity _host;
    private readonly List<Fragment> _added = new();
    private readonly List<(string? Name, List<(bool Added, Fragment Fragment)> Ops)> _backStack = new();
    private readonly List<FragmentLifecycleCallbacks> _callbacks = new();
    private readonly BackStackCallback _backCallback;

    internal FragmentManager(FragmentActivity host)
    {
        _host = host;
        _backCallback = new BackStackCallback(this);
        host.OnBackPressedDispatcher.AddCallback(_backCallback);
    }

    /// <summary>The fragments added and not taken off by a transaction, in the order they were added.</summary>
    public IList<Fragment> Fragments => _added.ToList();

    public int BackStackEntryCount => _backStack.Count;

    public FragmentTransaction BeginTransaction() => new(this);

    /// <summary>The fragment added last to the container of that id (or whose root view has that id).</summary>
    public Fragment? FindFragmentById(int id) => _added.LastOrDefault(f => f.Id == id || f.View?.Id == id);

    public void PopBackStack() => Android.StandIn.MainThread.Post(() => PopBackStackImmediate());

    /// <summary>Pops down to the entry of that name (and it too with PopBackStackInclusive); a null name with PopBackStackInclusive pops all.</summary>
    public void PopBackStack(string? name, int flags) => Android.StandIn.MainThread.Post(() =>
    {
        var index = name == null ? (flags == PopBackStackInclusive ? 0 : _backStack.Count - 1) : _backStack.FindLastIndex(e => e.Name == name);
        if (index < 0)
        {
            return;
        }

        var stop = (flags & PopBackStackInclusive) != 0 ? index : index + 1;
        while (_backStack.Count > stop)
        {
            PopBackStackImmediate();
        }
    });

    public bool PopBackStackImmediate()
    {
        if (_backStack.Count == 0)
        {
            return false;
        }

        Android.StandIn.MainThread.Run(() =>
        {
            var (_, ops) = _backStack[^1];
            _backStack.RemoveAt(_backStack.Count - 1);
            foreach (var (added, fragment) in Enumerable.Reverse(ops))
            {
                if (added)
                {
                    _added.Remove(fragment);
                    MoveTo(fragment, FragmentState.None);
                }
                else
                {
                    fragment.InBackStack = false;
                    _added.Add(fragment);
                    MoveTo(fragment, HostTarget(_host.State));
                }
            }

            _backCallback.Enabled = _backStack.Count > 0;
        });
        return true;
    }

    /// <summary>
    /// The recursive flag is ignored here; AndroidX uses it to also report the events of child
    /// fragments.
    /// </summary>
    public void RegisterFragmentLifecycleCallbacks(FragmentLifecycleCallbacks cb, bool recursive) => _callbacks.Add(cb);

    internal void Execute(FragmentTransaction transaction)
    {
        var ops = new List<(bool, Fragment)>();
        foreach (var (kind, fragment, containerId, tag) in transaction.Ops)
        {
            var leaving = kind switch
            {
                FragmentTransaction.OpKind.Replace => _added.Where(f => f.Id == containerId && f != fragment).ToList(),
                FragmentTransaction.OpKind.Remove => [fragment],
                _ => [],
            };
            foreach (var old in leaving.Where(_added.Contains))
            {
                _added.Remove(old);
                old.InBackStack = transaction.AddedToBackStack;
                MoveTo(old, old.InBackStack ? FragmentState.Created : FragmentState.None);
                ops.Add((false, old));
            }

            if (kind != FragmentTransaction.OpKind.Remove)
            {
                (fragment.Id, fragment.Tag) = (containerId, tag);
                _added.Add(fragment);
                MoveTo(fragment, HostTarget(_host.State));
                ops.Add((true, fragment));
            }
        }

        if (transaction.AddedToBackStack)
        {
            _backStack.Add((transaction.BackStackName, ops));
            _backCallback.Enabled = true;
        }
    }

    /// <summary>Moves every fragment on screen to the state that goes with the activity's (or the one it is about to have).</summary>
    internal void Sync(ActivityState? hostState = null)
    {
        foreach (var fragment in _added.ToList())
        {
            MoveTo(fragment, HostTarget(hostState ?? _host.State));
        }

        if (hostState == ActivityState.Destroyed)
        {
            foreach (var fragment in _backStack.SelectMany(e => e.Ops).Select(o => o.Fragment).Distinct().ToList())
            {
                MoveTo(fragment, FragmentState.None);
            }
        }
    }

    private static FragmentState HostTarget(ActivityState state) => state switch
    {
        ActivityState.Created or ActivityState.Stopped => FragmentState.ViewCreated,
        ActivityState.Started or ActivityState.Paused => FragmentState.Started,
        ActivityState.Resumed => FragmentState.Resumed,
        _ => FragmentState.None,
    };

    private void MoveTo(Fragment f, FragmentState target)
    {
        while (f.State < target)
        {
            switch (f.State)
            {
                case FragmentState.None:
                    (f.Activity, f.Manager, f.State) = (_host, this, FragmentState.Created);
                    f.OnAttach(_host);
                    // OnCreate, OnCreateView and OnViewCreated always get a null bundle here, even
                    // where AndroidX would pass a fragment's saved state back.
                    f.OnCreate(null);
                    break;
                case FragmentState.Created:
                    // AndroidX throws IllegalArgumentException with this message; here it is
                    // InvalidOperationException, so code catching the AndroidX type would not
                    // catch it.
                    var container = f.Id == 0 ? null : _host.FindViewById<ViewGroup>(f.Id)
                        ?? throw new InvalidOperationException($"No view found for id 0x{f.Id:x} for fragment {f.GetType().Name}.");
                    f.State = FragmentState.ViewCreated;
                    f.View = f.PerformCreateView(_host.LayoutInflater, container);
                    if (f.View != null)
                    {
                        container?.AddView(f.View);
                        f.OnViewCreated(f.View, null);
                    }

                    break;
                case FragmentState.ViewCreated:
                    f.State = FragmentState.Started;
                    f.PerformStart();
                    break;
                default:
                    f.State = FragmentState.Resumed;
                    f.OnResume();
                    _callbacks.ToList().ForEach(c => c.OnFragmentResumed(this, f));
                    break;
            }
        }

        while (f.State > target)
        {
            switch (f.State)
            {
                case FragmentState.Resumed:
                    f.State = FragmentState.Started;
                    f.OnPause();
                    break;
                case FragmentState.Started:
                    f.State = FragmentState.ViewCreated;
                    f.OnStop();
                    break;
                case FragmentState.ViewCreated:
                    f.State = FragmentState.Created;
                    f.View?.Parent?.RemoveView(f.View);
                    f.PerformDestroyView();
                    f.View = null;
                    break;
                default:
                    f.State = FragmentState.None;
                    f.OnDestroy();
                    f.OnDetach();
                    (f.Activity, f.Manager, f.InBackStack) = (null, null, false);
                    _callbacks.ToList().ForEach(c => c.OnFragmentDetached(this, f));
                    break;
            }
        }
    }

    /// <summary>
    /// Only the resumed and detached events exist here; AndroidX's callbacks also report attach,
    /// create, view, start, pause, stop and destroy.
    /// </summary>
    public abstract class FragmentLifecycleCallbacks : Java.Lang.Object
    {
        public virtual void OnFragmentResumed(FragmentManager fm, Fragment f)
        {
        }

        public virtual void OnFragmentDetached(FragmentManager fm, Fragment f)
        {
        }
    }

    /// <summary>Back pops the back stack while it has entries.</summary>
    private sealed class BackStackCallback(FragmentManager manager) : OnBackPressedCallback(false)
    {
        public override void HandleOnBackPressed() => manager.PopBackStackImmediate();
    }
}
