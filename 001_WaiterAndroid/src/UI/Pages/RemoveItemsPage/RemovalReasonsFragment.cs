/*
 * Shows RemovalReasonsViewModel as a bottom sheet whose content comes wholly from its layout.
 */
using Waiter.Mobile.Core.UI.Pages.RemoveItems;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.RemoveItemsPage;

public class RemovalReasonsFragment : BottomSheetDialogFragment<RemovalReasonsViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_removal_reasons;
}
