using Waiter.Mobile.Core.UI.Pages.ModifiersPage;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.ModifiersPage;

/// <summary>
/// The product's sizes and modifiers in a grid, the total cost, save and close.
/// </summary>
public class ModifiersFragment : BottomSheetDialogFragment<ModifiersViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_modifiers;
}
