using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderItemSplitPage;

/// <summary>
/// Splits one order product between the order's guests; the order page is told when the split
/// starts.
/// </summary>
public class OrderItemSplitViewModel : ViewModel<OrderItemSplitViewModel.Parameter>
{
    public record Parameter(OrderProduct OrderProduct, Order Order, Action<Task> SplitStarted);
}
