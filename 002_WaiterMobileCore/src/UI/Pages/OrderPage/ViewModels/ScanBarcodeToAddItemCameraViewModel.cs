/*
 * Camera screen used to scan a barcode that adds an item; it differs from the base camera view
 * model only in its prompt text.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.Pages.TextCameraWithoutManual;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

public class ScanBarcodeToAddItemCameraViewModel : CameraWithoutManualViewModel
{
	public ScanBarcodeToAddItemCameraViewModel(IMvxNavigationService navigationService) : base(navigationService)
	{
	}

	public override string Prompt => Translate.ScanBarcodeToAddItem;
}
