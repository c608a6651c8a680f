/*
 * Shows a bottom sheet input dialog for OrderNameViewModel that reuses the guest-name layout and
 * edit field.
 */
using Android.OS;
using Android.Text;
using Android.Widget;
using Waiter.Mobile.Core.UI.Pages;
using static WaiterAndroid.UI.Extensions.EditTextExtensions;

namespace WaiterAndroid.UI.Pages;

public class OrderNameBottomSheetDialog : InputBottomSheetDialog<OrderNameViewModel>
{
	protected override int LayoutId => Resource.Layout.guestname_modal_page;

	protected override int EditTextId => Resource.Id.guestname_modal_name;

	public override void OnViewCreated(Bundle? savedInstanceState)
	{
		base.OnViewCreated(savedInstanceState);
		// Plain text input, as in the guest-name dialog.
		InputField.SetInputType(InputTypes.ClassText);
	}
}
