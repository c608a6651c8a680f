namespace Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;

/// <summary>
/// A row of the out-of-stock list: a section title or a dish.
/// </summary>
public interface IOutOfStockListItem
{
}
