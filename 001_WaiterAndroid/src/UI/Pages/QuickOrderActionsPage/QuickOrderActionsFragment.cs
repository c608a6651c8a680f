using Waiter.Mobile.Core.UI.Pages.QuickOrderActions;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.QuickOrderActionsPage;

/// <summary>
/// Bottom sheet of an order's quick actions; all content comes from the layout.
/// </summary>
public class QuickOrderActionsFragment : BottomSheetDialogFragment<QuickOrderActionsViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_quick_order_actions;
}
