/*
 * Wraps a User for the waiter list, adding a selection flag that raises property-changed
 * notifications when it changes.
 */
using MvvmCross.ViewModels;
using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.UI.Pages.ChooseWaiterPage;

public class ObservableWaiter(User waiter) : MvxNotifyPropertyChanged
{
    private bool _isSelected;
    public User User { get; } = waiter;

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }
}
