/*
 * Shows a bottom sheet for PinLengthViewModel on the pin_code_modal_page layout and fills its info
 * line once the view exists.
 */
using Android.OS;
using Android.Widget;
using Waiter.Mobile.Core.UI.Pages.PinLengthPage;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;
using Waiter.Shared.Resources;

namespace WaiterAndroid.UI.Pages;

public class PinLengthFragment : BottomSheetDialogFragment<PinLengthViewModel>
{
    protected override int LayoutId => Resource.Layout.pin_code_modal_page;

    public override void OnViewCreated(Bundle? savedInstanceState)
    {
        base.OnViewCreated(savedInstanceState);
        // Runs after base.OnViewCreated and tells the user the chosen PIN length is only saved
        // after logging in.
        FindViewById<TextView>(Resource.Id.settings_code_length_info).Text = Translate.YourPinLengthWillBeSavedAfterLoggingIn;
    }
}
