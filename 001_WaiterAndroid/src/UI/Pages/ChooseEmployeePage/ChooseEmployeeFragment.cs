/*
 * A bottom sheet bound to ChooseEmployeeViewModel, which gives the base class the
 * ChooseEmployeeFragment layout id through LayoutId.
 */
using Android.OS;
using Android.Views;
using WaiterAndroid.UI.SeedWork;
using Waiter.Mobile.Core.UI.Pages.RemoveItems;

namespace WaiterAndroid.UI.Pages.ChooseEmployeePage
{
public class ChooseEmployeeFragment : BottomSheetDialogFragment<ChooseEmployeeViewModel>
{
	protected override int LayoutId => Resource.Layout.ChooseEmployeeFragment;
}
}
