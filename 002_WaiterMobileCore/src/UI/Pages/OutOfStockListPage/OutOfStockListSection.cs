/*
 * A title row that heads a group of dishes in the out-of-stock list.
 */
namespace Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;

public record OutOfStockListSection(string Title) : IOutOfStockListItem;
