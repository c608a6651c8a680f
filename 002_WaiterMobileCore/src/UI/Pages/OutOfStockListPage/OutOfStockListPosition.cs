namespace Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;

/// <summary>
/// A dish of the list with what is left of it.
/// </summary>
public record OutOfStockListPosition(Guid Id, string Name, decimal Amount) : IOutOfStockListItem;
