using MvvmCross.Commands;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.TextCameraWithoutManual;

/// <summary>
/// A camera page that only scans (no manual entry); the scanned text goes back to the caller.
/// </summary>
public abstract class CameraWithoutManualViewModel(IMvxNavigationService navigationService)
    : ViewModelResult<ViewModelResultParameter<string>, string>
{
    public abstract string Prompt { get; }

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    /// <summary>
    /// The scanner read a code: the page closes and hands it to the caller.
    /// </summary>
    public Task Scanned(string code) => NavigationService.CloseWithResult(this, code);
}
