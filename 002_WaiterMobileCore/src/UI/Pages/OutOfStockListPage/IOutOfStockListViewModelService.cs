/*
 * Supplies out-of-stock list items, either from a cache or through an asynchronous refresh, with a
 * flag telling whether a cached list exists.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;

public interface IOutOfStockListViewModelService
{
    List<IOutOfStockListItem> GetCachedOutOfStockList();
    Task<List<IOutOfStockListItem>> GetUpdatedOutOfStockList();
    bool HasCachedOutOfStockList { get; }
}
