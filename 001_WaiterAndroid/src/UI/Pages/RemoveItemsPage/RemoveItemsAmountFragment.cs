/*
 * Shows RemoveItemsAmountViewModel as a bottom sheet whose content comes wholly from its layout.
 */
using Waiter.Mobile.Core.UI.Pages.RemoveItems;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.RemoveItemsPage;

public class RemoveItemsAmountFragment : BottomSheetDialogFragment<RemoveItemsAmountViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_remove_items_amount;
}
