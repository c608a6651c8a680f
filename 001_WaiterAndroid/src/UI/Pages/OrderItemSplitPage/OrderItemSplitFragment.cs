/*
 * Splitting an order line as a bottom sheet, built from its own layout.
 */
using Waiter.Mobile.Core.UI.Pages.OrderItemSplitPage;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.OrderItemSplitPage;

public class OrderItemSplitFragment : BottomSheetDialogFragment<OrderItemSplitViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_order_item_split;
}
