// Stand-in for MvvmCross' Android platform (not served here): runs the setup once per application and starts the app once.
using Android.App;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Core;

public static class MvxAndroidSetupSingleton
{
    private static readonly object Lock = new();
    private static Application? _initializedFor;
    private static bool _started;

    /// <summary>Runs the setup the factory makes, unless it already ran for this application.</summary>
    public static void EnsureInitialized(Application application, Func<IMvxAndroidSetup> createSetup)
    {
        lock (Lock)
        {
            if (_initializedFor == application)
            {
                return;
            }

            createSetup().Initialize(application);
            (_initializedFor, _started) = (application, false);
        }
    }

    /// <summary>Starts the app through the registered IMvxAppStart, the first time only.</summary>
    public static void StartAppIfNeeded()
    {
        lock (Lock)
        {
            if (_started)
            {
                return;
            }

            _started = true;
        }

        Mvx.IoCProvider!.Resolve<IMvxAppStart>().Start();
    }
}
