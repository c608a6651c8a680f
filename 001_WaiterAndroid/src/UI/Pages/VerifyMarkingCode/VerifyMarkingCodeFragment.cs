/*
 * Bottom sheet dialog for marking code verification. After the base view setup it fills each
 * status label and both buttons with localized text from Translate. It then fixes the sheet's
 * size: the sheet fits its content and peeks at 35% of the display height. Its maximum height
 * equals that peek, while the sheet container is stretched to match its parent.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using Google.Android.Material.Button;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;
using Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode;
using Waiter.Shared.Resources;

namespace WaiterAndroid.UI.Pages.VerifyMarkingCode;

public class VerifyMarkingCodeFragment : BottomSheetDialogFragment<VerifyMarkingCodeViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_verify_marking_code_dialog;

    public override void OnViewCreated(Bundle? savedInstanceState)
    {
        base.OnViewCreated(savedInstanceState);
        // Both setup steps run after the base call. They look up views by id and use the
        // fragment's Dialog.
        SetupTranslates();
        SetupBottomSheetHeight();
    }

    private void SetupTranslates()
    {
        FindViewById<TextView>(Resource.Id.VerifyingTheItem).SetText(Translate.VerifyingTheItem);
        FindViewById<TextView>(Resource.Id.WaitingPermissionToSell).SetText(Translate.WaitingPermissionToSellFromCRPT);
        FindViewById<TextView>(Resource.Id.SaleIsAllowed).SetText(Translate.SaleIsAllowed);
        FindViewById<TextView>(Resource.Id.SaleIsAllowedDesription).SetText(Translate.GuestCanReceiveTheItem);
        FindViewById<TextView>(Resource.Id.ItemIsNotValid).SetText(Translate.SaleIsForbidden);
        FindViewById<TextView>(Resource.Id.ItemIsNotValidDescription).SetText(Translate.TakeAnotherCopyOfTheItemAndRepeatScan);
        FindViewById<TextView>(Resource.Id.CouldNotVerify).SetText(Translate.CouldNotVerify);
        FindViewById<TextView>(Resource.Id.CouldNotVerifyDescription).SetText(Translate.CheckYourConnectionAndTryAgain);
        FindViewById<MaterialButton>(Resource.Id.repeat).SetText(Translate.repeat);
        FindViewById<MaterialButton>(Resource.Id.ScanAnotherCopyOfItem).SetText(Translate.ScanAnotherCopyOfItem);
    }

    private void SetupBottomSheetHeight()
    {
        // The cast requires the dialog to be a BottomSheetDialog; any other dialog type throws
        // InvalidCastException here.
        var dialog = (BottomSheetDialog)Dialog;
        var behavior = dialog.Behavior;
        behavior.FitToContents = true;
        var displayHeight = Context.Resources.DisplayMetrics.HeightPixels;
        // For example, a display 2000 pixels tall gives a PeekHeight of 700. MaxHeight then
        // becomes 700 as well, so the sheet cannot be dragged taller than its peek.
        behavior.PeekHeight = (int)(displayHeight * 0.35);
        behavior.MaxHeight = behavior.PeekHeight;
        
        // design_bottom_sheet is the Material container view inside BottomSheetDialog. Its layout
        // params are read, changed and assigned back so that the new height takes effect.
        var bottomSheet = dialog
            .FindViewById<View>(Resource.Id.design_bottom_sheet);
        var bottomSheetLayoutParams = bottomSheet.LayoutParameters;
        bottomSheetLayoutParams.Height = ViewGroup.LayoutParams.MatchParent;
        bottomSheet.LayoutParameters = bottomSheetLayoutParams;
    }

}
