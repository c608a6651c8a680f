using Waiter.Mobile.Core.UI.Pages.ComboPage;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.ComboPage;

/// <summary>
/// The combo's name, price and products, with add and close.
/// </summary>
public class ComboFragment : BottomSheetDialogFragment<ComboViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_combo;
}
