using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage;

/// <summary>
/// The size and modifiers of an order product; the callback runs once they are confirmed.
/// </summary>
public class ModifiersViewModel : ViewModel<ModifiersViewModel.Parameter>
{
    public record Parameter(OrderProduct OrderProduct, Func<Task> Confirmed);
}
