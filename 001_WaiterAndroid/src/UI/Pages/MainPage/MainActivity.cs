using Android.App;
using Android.OS;
using Waiter.Mobile.Core.UI.Pages.Main;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.MainPage;

/// <summary>
/// Hosts the pages after login; the orders list is refreshed whenever it is on top again.
/// </summary>
[Activity]
public class MainActivity : AppActivity<MainViewModel>
{
    protected override int LayoutId => Resource.Layout.activity_main;

    protected override void OnCreate(Bundle? bundle)
    {
        base.OnCreate(bundle);
        SupportFragmentManager.RegisterFragmentLifecycleCallbacks(new AfterLoginActivityFragmentLifecycleCallbacks(), false);
    }

    /// <summary>
    /// The fragment on top handles back first.
    /// </summary>
    protected override bool HandleBackPressed() =>
        SupportFragmentManager.Fragments.LastOrDefault() is IFragmentNavigation fragment && fragment.HandleBackPressed();
}
