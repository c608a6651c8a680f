using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.Food.OutOfStock;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.Application.MenuRepositoryManager
{
    /// <summary>
    /// The restaurant's menu and what the kitchen is running out of, as last loaded.
    /// </summary>
    public interface IMenuService
    {
        Menu Menu { get; }

        IReadOnlyList<OutOfStockPosition> OutOfStockList { get; }

        Task UpdateMenu();

        /// <summary>
        /// False when the list could not be loaded; the last one stays.
        /// </summary>
        Task<bool> UpdateOutOfStockList();

        /// <summary>
        /// Null when the product is not running out.
        /// </summary>
        decimal? GetRemainingAmount(Product product);

        /// <summary>
        /// "STOP" for a stopped product, the amount for one running out, empty otherwise.
        /// </summary>
        string GetRemainingAmountText(decimal? amount);

        IEnumerable<Product> SearchForProducts(string query, Section section);

        ProductGroup GetProductGroup(Product product);

        Task<Product?> GetItemByBarcode(string barcode, Section section);
    }
}
