// Stand-in for the Android SDK (no Android here): android.app.Application, the app's process; Phone.Boot creates it and runs OnCreate.
using Android.Runtime;

namespace Android.App;

public class Application : Content.Context
{
    public Application()
    {
    }

    protected Application(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    /// <summary>The booted application; throws before Phone.Boot.</summary>
    public static Content.Context Context
        => Current ?? throw new InvalidOperationException("No application runs: boot one with Android.StandIn.Phone.Boot first.");

    internal static Application? Current { get; set; }

    public override Content.Context? ApplicationContext => this;

    public virtual void OnCreate()
    {
    }
}
