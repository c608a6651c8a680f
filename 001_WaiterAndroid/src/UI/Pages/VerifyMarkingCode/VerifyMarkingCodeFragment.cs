using Android.OS;
using Android.Widget;
using Google.Android.Material.Button;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.SeedWork;
using Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode;
using Waiter.Shared.Resources;

namespace WaiterAndroid.UI.Pages.VerifyMarkingCode;

/// <summary>
/// Bottom sheet that reports whether a scanned marking code may be sold, with its texts set from
/// translations.
/// </summary>
public class VerifyMarkingCodeFragment : BottomSheetDialogFragment<VerifyMarkingCodeViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_verify_marking_code_dialog;

    public override void OnViewCreated(Bundle? savedInstanceState)
    {
        base.OnViewCreated(savedInstanceState);
        // Texts are set in code rather than in the layout so they follow the translated resources.
        SetupTranslates();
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
}
