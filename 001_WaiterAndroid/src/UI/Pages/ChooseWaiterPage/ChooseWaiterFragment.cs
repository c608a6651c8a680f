/*
 * A bottom sheet bound to ChooseWaiterViewModel, which gives the base class the
 * ChooseWaiterFragment layout id through LayoutId.
 */
using Android.OS;
using Android.Views;
using WaiterAndroid.UI.SeedWork;
using Waiter.Mobile.Core.UI.Pages.ChooseWaiterPage;

namespace WaiterAndroid.UI.Pages.ChooseWaiterPage
{
public class ChooseWaiterFragment : BottomSheetDialogFragment<ChooseWaiterViewModel>
{
	protected override int LayoutId => Resource.Layout.ChooseWaiterFragment;
}
}
