/*
 * Lists the restaurant's active waiters in a bottom sheet. Initialize loads them once with a
 * progress indicator. A tap closes the sheet with the chosen user, which reaches the caller
 * through its Callback. If loading fails, an alert shows the error and the list stays empty, with
 * the sheet still open.
 */
using MvvmCross.Commands;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.RemoveItems;

/// <summary>
/// Asks at whose expense items are written off: the restaurant's waiters; a tap hands the chosen
/// one to the caller, closing gives nothing.
/// </summary>
public class ChooseEmployeeViewModel(IUserRepository userRepository)
    : ViewModelResult<ChooseEmployeeViewModel.Parameter, User>, IBottomSheetViewModel
{
    /// <summary>
    /// This stays empty until the load succeeds, and a failed load leaves it empty.
    /// </summary>
    private IReadOnlyList<User> _employees = [];

    public record Parameter(Action<User> Callback) : ViewModelResultParameter<User>(Callback);

    public string Title => Translate.ChooseEmployee;

    public IReadOnlyList<User> Employees
    {
        get => _employees;
        private set => SetProperty(ref _employees, value);
    }

    /// <summary>
    /// The sheet closes with the tapped user as its result.
    /// </summary>
    public MvxAsyncCommand<User> EmployeeClick => new(x => NavigationService.CloseWithResult(this, x));

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    public override async Task Initialize()
    {
        try
        {
            // Only active waiters are offered.
            Employees = await DoWithProgress(userRepository.GetActiveWaiters()).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            // The error is shown and swallowed here, so Initialize itself completes without
            // throwing.
            await Alert.Builder.FromException(e).Show().ConfigureAwait(false);
        }
    }
}
