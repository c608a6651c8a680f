/*
 * The order's actions as a bottom sheet, built from the order actions layout.
 */
using Waiter.Mobile.Core.UI.Pages.OrderActions;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.OrderActionsPage;

public class OrderActionsBottomSheetDialog : BottomSheetDialogFragment<OrderActionsViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_order_actions;
}
