/*
 * Bottom-sheet view model that lets the user pick one active waiter and returns that user as its
 * result. Initialize loads active waiters under a progress indicator and wraps each in an
 * ObservableWaiter. It then marks the waiter whose Id matches the caller's current waiter and
 * publishes the list. Any failure is shown as an alert instead of propagating. Tapping a waiter
 * closes the sheet with its User, while CloseCommand closes it without a result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.ChooseWaiterPage;

public class ChooseWaiterViewModel : ViewModelResult<ChooseWaiterViewModel.Parameter, User>, IBottomSheetViewModel
{
    private readonly IMvxNavigationService _navigationService;
    private readonly IUserRepository _userRepository;
    private IReadOnlyList<ObservableWaiter> _waiters;

    public ChooseWaiterViewModel(IMvxNavigationService navigationService, IUserRepository userRepository)
    {
        _navigationService = navigationService;
        _userRepository = userRepository;
        _waiters = [];
    }

    /// <summary>
    /// A new command instance is built on every read of this property.
    /// </summary>
    public MvxAsyncCommand<ObservableWaiter> WaiterClick => new(OnWaiterClick);
    public IReadOnlyList<ObservableWaiter> Waiters
    {
        get => _waiters;
        set => SetProperty(ref _waiters, value);
    }

    public string Title => Translate.ChooseWaiter;

    public MvxAsyncCommand CloseCommand => new(() => _navigationService.Close(this));

    public Task OnWaiterClick(ObservableWaiter waiter) =>
        _navigationService.CloseWithResult(this, waiter.User);

    public override async Task Initialize()
    {
        try
        {
            var observableWaiters = (await DoWithProgress(_userRepository.GetActiveWaiters())
                    .ConfigureAwait(false))
                .Select(x => new ObservableWaiter(x))
                .ToList();

            // Marks the match before the list is published; if no active waiter has the current
            // waiter's Id, nothing is selected.
            TrySelectWaiter(observableWaiters, NavigationParameter.CurrentWaiter);

            Waiters = observableWaiters;
        }
        catch (Exception e)
        {
            await Alert.Builder
                .FromException(e)
                .Show()
                .ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Compares by Id rather than by reference, so a separately loaded User still matches. A null
    /// user leaves every waiter unselected, and only the first match is marked.
    /// </summary>
    private static void TrySelectWaiter(IReadOnlyList<ObservableWaiter> waiters, User? user)
    {
        if (user is null)
        {
            return;
        }

        var matchingWaiter = waiters.FirstOrDefault(x => x.User.Id == user.Id);

        if (matchingWaiter != null)
        {
            matchingWaiter.IsSelected = true;
        }
    }

    /// <summary>
    /// A null CurrentWaiter means the list opens with no waiter selected.
    /// </summary>
    public record Parameter(
            Action<User?> ResultCallback,
            User? CurrentWaiter
    ) : ViewModelResultParameter<User>(ResultCallback);
}
