using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.OrdersPage;

/// <summary>
/// The waiter's open orders.
/// </summary>
[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragmentContainer)]
public class OrdersFragment : AppFragment<OrdersViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_orders;
}
