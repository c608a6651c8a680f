using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.RemoveItems;

/// <summary>
/// Removes printed items of an order: how many of each, and at whose expense.
/// </summary>
public class RemoveItemsAmountViewModel : ViewModel<RemoveItemsAmountViewModel.Parameter>
{
    public record Parameter(Guid OrderId, IReadOnlyList<IObservableItem> Items);
}
