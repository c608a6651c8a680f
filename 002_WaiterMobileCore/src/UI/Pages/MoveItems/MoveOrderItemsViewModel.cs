using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.MoveItems;

/// <summary>
/// Moves items of an order to a new order.
/// </summary>
public class MoveOrderItemsViewModel : ViewModel<MoveOrderItemsViewModel.Parameter>
{
    public record Parameter(Guid OrderId, List<Guid> ItemIds, IOrderViewModel OrderViewModel);
}
