using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Extensions;

public static class NavigationExtensions
{
    /// <summary>
    /// Closes the page, then hands the result to the caller's callback.
    /// </summary>
    public static async Task CloseWithResult<TParameter, TResult>(this IMvxNavigationService navigationService,
        IResultViewModel<TParameter, TResult> viewModel, TResult result)
        where TParameter : ViewModelResultParameter<TResult>
    {
        await navigationService.Close(viewModel).ConfigureAwait(false);
        viewModel.NavigationParameter.Callback(result);
    }
}
