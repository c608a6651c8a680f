using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;

namespace Waiter.Mobile.Core.UI.Pages.RemoveItems;

/// <summary>
/// A printed item on the removal page and how much of it to remove: from none to all it has,
/// all to start with.
/// </summary>
public class ObservableRemovedItem(IObservableItem item) : MvxNotifyPropertyChanged
{
    private decimal _amount = item.Amount;

    public Guid Id => item.Id;

    public string Name => item.Name;

    public decimal OrderedAmount => item.Amount;

    public decimal Amount
    {
        get => _amount;
        set => SetProperty(ref _amount, Math.Clamp(value, 0, OrderedAmount));
    }
}
