using MvvmCross.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderItemSplitPage;

/// <summary>
/// A guest on the split page: whether they share the item, and their share.
/// </summary>
public class ObservableGuestSplit(Guest guest) : MvxNotifyPropertyChanged
{
    private bool _isSelected = true;
    private decimal _amount;

    public Guest Guest { get; } = guest;

    public string Name => Guest.Name;

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public decimal Amount
    {
        get => _amount;
        set => SetProperty(ref _amount, value);
    }
}
