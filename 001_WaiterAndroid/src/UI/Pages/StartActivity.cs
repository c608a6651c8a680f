using Android.App;
using Android.OS;
using MvvmCross;
using MvvmCross.ViewModels;

namespace WaiterAndroid.UI.Pages;

/// <summary>
/// The launcher: starts the app, which opens its first page.
/// </summary>
[Activity(MainLauncher = true, NoHistory = true)]
public class StartActivity : Activity
{
    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        Mvx.IoCProvider!.Resolve<IMvxAppStart>().Start();
    }
}
