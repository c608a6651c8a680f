using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.OrdersPage;

/// <summary>
/// The open orders, under a banner while the terminal's plugin is too old; a long tap on an order opens its quick
/// actions.
/// </summary>
[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragmentContainer)]
public class OrdersFragment : AppFragment<OrdersViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_orders;

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        UpdatePluginBanner.Initialize(ViewModel.IsPluginUpdateNeeded, Resource.Id.orders_root, view, Context!);
    }
}
