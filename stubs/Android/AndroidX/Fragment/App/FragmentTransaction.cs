// Stand-in for AndroidX (no Android here): androidx.fragment.app.FragmentTransaction, fragment changes run together on commit.
namespace AndroidX.Fragment.App;

/// <summary>
/// Commit posts the ops each time it is called, whereas AndroidX throws IllegalStateException when
/// a transaction is committed twice.
/// </summary>
public class FragmentTransaction : Java.Lang.Object
{
    private readonly FragmentManager _manager;

    internal FragmentTransaction(FragmentManager manager) => _manager = manager;

    internal enum OpKind
    {
        Add,
        Replace,
        Remove,
    }

    internal List<(OpKind Kind, Fragment Fragment, int ContainerId, string? Tag)> Ops { get; } = new();

    internal bool AddedToBackStack { get; private set; }

    internal string? BackStackName { get; private set; }

    public FragmentTransaction Add(int containerViewId, Fragment fragment, string? tag) => Op(OpKind.Add, fragment, containerViewId, tag);

    /// <summary>Adds a fragment with no container view (e.g. a dialog fragment).</summary>
    public FragmentTransaction Add(Fragment fragment, string? tag) => Op(OpKind.Add, fragment, 0, tag);

    public FragmentTransaction Replace(int containerViewId, Fragment fragment, string? tag) => Op(OpKind.Replace, fragment, containerViewId, tag);

    public FragmentTransaction Remove(Fragment fragment) => Op(OpKind.Remove, fragment, fragment.Id, fragment.Tag);

    public FragmentTransaction AddToBackStack(string? name)
    {
        (AddedToBackStack, BackStackName) = (true, name);
        return this;
    }

    /// <summary>Runs the transaction after the current UI work.</summary>
    public int Commit()
    {
        Android.StandIn.MainThread.Post(() => _manager.Execute(this));
        // Always 0 here; AndroidX returns the back stack entry's id when AddToBackStack was called
        // and a negative number otherwise.
        return 0;
    }

    private FragmentTransaction Op(OpKind kind, Fragment fragment, int containerViewId, string? tag)
    {
        Ops.Add((kind, fragment, containerViewId, tag));
        return this;
    }
}
