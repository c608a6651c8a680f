/*
 * Camera screen used to scan a marking code; it differs from the base camera view model only in
 * its translated prompt text.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.Pages.TextCameraWithoutManual;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

public class ScanMarkingCodeCameraViewModel : CameraWithoutManualViewModel
{
	public ScanMarkingCodeCameraViewModel(IMvxNavigationService navigationService) : base(navigationService)
	{
	}

	public override string Prompt => Translate.ScanTheMarkingCodeCameraPrompt;
}
