using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.TextCameraWithoutManual;

/// <summary>
/// A camera page that only scans (no manual entry); the scanned text goes back to the caller.
/// </summary>
public abstract class CameraWithoutManualViewModel(IMvxNavigationService navigationService)
    : ViewModelResult<ViewModelResultParameter<string>, string>
{
    public abstract string Prompt { get; }
}
