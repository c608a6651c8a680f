/*
 * The same contact sheet as the email one, with the field switched to phone input so the keyboard
 * offers a phone pad.
 */
using Android.OS;
using Android.Text;
using Waiter.Mobile.Core.UI.Pages.CheckoutPayment;
using WaiterAndroid.UI.Extensions;

namespace WaiterAndroid.UI.Pages.CheckoutPage;

public class PhoneNumberInputBottomSheetDialog : InputBottomSheetDialog<PhoneNumberInputViewModel>
{
    protected override int LayoutId => Resource.Layout.sheet_receipt_contact;

    protected override int EditTextId => Resource.Id.contact;

    public override void OnViewCreated(Bundle? savedInstanceState)
    {
        base.OnViewCreated(savedInstanceState);
        InputField.SetInputType(InputTypes.ClassPhone);
    }
}
