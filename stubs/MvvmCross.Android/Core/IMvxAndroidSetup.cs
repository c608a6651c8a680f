// Stand-in for MvvmCross' Android platform (not served here): the setup as the platform runs it.
using Android.App;

namespace MvvmCross.Platforms.Android.Core;

public interface IMvxAndroidSetup
{
    void Initialize(Application application);
}
