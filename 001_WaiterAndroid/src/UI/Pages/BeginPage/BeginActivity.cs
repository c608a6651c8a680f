using Android.App;
using Waiter.Mobile.Core.UI.Pages.Begin;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.BeginPage;

/// <summary>
/// Connecting the phone to the terminal by its address.
/// </summary>
[Activity]
public class BeginActivity : AppActivity<BeginViewModel>
{
    protected override int LayoutId => Resource.Layout.activity_begin;
}
