using Waiter.Shared.Domain;
using Waiter.Shared.Domain.Food.OutOfStock;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.Application.MenuRepositoryManager;

public interface IMenuService
{
    Menu Menu { get; }
    IReadOnlyList<OutOfStockPosition> OutOfStockList { get; }
    Task UpdateMenu();
    Task<bool> UpdateOutOfStockList();
    decimal? GetRemainingAmount(Product product);
    string GetRemainingAmountText(decimal? amount);
    IEnumerable<Product> SearchForProducts(string query, Section section);
    ProductGroup GetProductGroup(Product product);
    Task<Product?> GetItemByBarcode(string barcode, Section section);
}
