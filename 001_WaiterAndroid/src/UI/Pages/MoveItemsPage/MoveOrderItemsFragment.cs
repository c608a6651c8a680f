/*
 * The move-items page as a bottom sheet, built from its own layout.
 */
using Waiter.Mobile.Core.UI.Pages.MoveItems;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.MoveItemsPage;

public class MoveOrderItemsFragment : BottomSheetDialogFragment<MoveOrderItemsViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_move_order_items;
}
