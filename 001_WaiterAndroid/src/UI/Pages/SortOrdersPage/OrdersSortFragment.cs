/*
 * Shows the orders sort view model as a bottom sheet dialog built from the fragment_sort_orders
 * layout.
 */
using WaiterAndroid.UI.MvxBindings;
using WaiterAndroid.UI.SeedWork;
using Waiter.Mobile.Core.UI.Pages.OrdersSort;

namespace WaiterAndroid.UI.Pages.SortOrdersPage;

public class OrdersSortFragment : BottomSheetDialogFragment<OrdersSortViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_sort_orders;
}
