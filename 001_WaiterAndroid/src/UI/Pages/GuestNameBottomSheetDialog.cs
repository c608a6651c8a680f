/*
 * Shows a bottom sheet input dialog for GuestNameViewModel on the guestname_modal_page layout,
 * with guestname_modal_name as its edit field.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using Waiter.Mobile.Core.UI.Pages;
using static WaiterAndroid.UI.Extensions.EditTextExtensions;
using Android.OS;

namespace WaiterAndroid.UI.Pages;

public class GuestNameBottomSheetDialog : InputBottomSheetDialog<GuestNameViewModel>
{
    protected override int LayoutId => Resource.Layout.guestname_modal_page;

    protected override int EditTextId => Resource.Id.guestname_modal_name;
   
   public override void OnViewCreated(Bundle? savedInstanceState)
   {
       base.OnViewCreated(savedInstanceState);
       // ClassText asks the keyboard for plain text, replacing any input type the layout set.
       InputField.SetInputType(InputTypes.ClassText);
   }
}
