// Stand-in for MvvmCross' Android platform (not served here): the app's Application, whose start runs the setup once.
using Android.App;
using Android.Runtime;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views;

public class MvxAndroidApplication<TMvxAndroidSetup, TApplication> : Application
    where TMvxAndroidSetup : MvxAndroidSetup<TApplication>, new()
    where TApplication : MvxApplication, new()
{
    public MvxAndroidApplication()
    {
    }

    protected MvxAndroidApplication(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public override void OnCreate()
    {
        base.OnCreate();
        MvxAndroidSetupSingleton.EnsureInitialized(this, () => new TMvxAndroidSetup());
    }
}
