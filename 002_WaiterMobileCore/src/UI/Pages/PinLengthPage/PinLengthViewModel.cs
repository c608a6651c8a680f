using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.PinLengthPage;

/// <summary>
/// The PIN lengths the login page can take; a tap closes the page with the length.
/// </summary>
public class PinLengthViewModel : ViewModelResult<ViewModelResultParameter<int>, int>
{
    public IReadOnlyList<int> Lengths { get; } = [4, 5, 6];

    public MvxAsyncCommand<int> LengthClickCommand => new(x => NavigationService.CloseWithResult(this, x));
}
