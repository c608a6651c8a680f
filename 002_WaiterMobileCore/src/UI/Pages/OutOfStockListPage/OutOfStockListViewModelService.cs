/*
 * Builds the out-of-stock page list from the menu service's stock positions in two sections:
 * positions with an amount of zero or less, then positions still in stock. The zero-amount list is
 * captured at construction and kept across refreshes. A refresh asks the service to update and
 * then merges the differences into that list. Cached and refreshed results are built the same way.
 */
using Waiter.Mobile.Core.Application.Exceptions;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Shared.Domain.Food.OutOfStock;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;

public class OutOfStockListViewModelService : IOutOfStockListViewModelService
{
	private IMenuService _menuService;
	readonly List<OutOfStockPosition> _productsInStop;

	public OutOfStockListViewModelService(IMenuService menuService)
	{
		_menuService = menuService;
		// The order of this list is kept across refreshes, unlike the running-out section, which
		// is rebuilt on every call.
		_productsInStop = _menuService.OutOfStockList.Where(x => x.Amount <= 0).ToList();
	}

	public bool HasCachedOutOfStockList => _menuService.OutOfStockList.Any();

	public async Task<List<IOutOfStockListItem>> GetUpdatedOutOfStockList()
	{
		// If the service update fails, the exception is thrown before _productsInStop is changed.
		if (!await UpdateOutOfStockList().ConfigureAwait(false))
		{
			throw new FailedToUpdateOutOfStockListException();
		}

		return GenerateOutOfStockList();
	}

	private async Task<bool> UpdateOutOfStockList()
	{
		var success = await _menuService.UpdateOutOfStockList().ConfigureAwait(false);
		if (!success)
		{
			return false;
		}

		var newOutOfStockList = _menuService.OutOfStockList.Where(x => x.Amount <= 0).ToList();
		// The comparer decides which positions match, so re-fetched positions can match existing
		// entries.
		var newProductsInStop = newOutOfStockList.Except(_productsInStop, new OutOfStockPositionComparer()).ToList();
		var obsoleteProductsInStop = _productsInStop.Except(newOutOfStockList, new OutOfStockPositionComparer()).ToList();
		foreach (var newProductInStop in newProductsInStop)
		{
			// Each insert goes to index 0, so new items [A, B] end up as B, A ahead of the older
			// entries.
			_productsInStop.Insert(0, newProductInStop);
		}

		foreach (var obsoleteProductInStop in obsoleteProductsInStop)
		{
			// Except yields elements from _productsInStop itself, so Remove finds them.
			_productsInStop.Remove(obsoleteProductInStop);
		}
		return true;
	}

	public List<IOutOfStockListItem> GetCachedOutOfStockList()
	{
		return GenerateOutOfStockList();
	}

	private List<IOutOfStockListItem> GenerateOutOfStockList()
	{
		List<IOutOfStockListItem> outOfStockList = new();

		outOfStockList.AddRange(GenerateOutOfStockSection());
		outOfStockList.AddRange(GenerateRunningOutSection());

		return outOfStockList;
	}

	private IEnumerable<IOutOfStockListItem> GenerateOutOfStockSection()
	{
		return GenerateOutOfStockListSection(Translate.OutOfStock, _productsInStop);
	}

	private IEnumerable<IOutOfStockListItem> GenerateRunningOutSection()
	{
		// For example, amounts 5, 1 and 3 are listed as 1, 3, 5.
		var runningOutList = _menuService.OutOfStockList.Where(x => x.Amount > 0).OrderBy(x => x.Amount).ToList();
		return GenerateOutOfStockListSection(Translate.RunningOutOfStock, runningOutList);
	}

	private static IEnumerable<IOutOfStockListItem> GenerateOutOfStockListSection(string sectionTitle, List<OutOfStockPosition> outOfStockListProducts)
	{
		// An empty section yields nothing, not even its title.
		if (outOfStockListProducts.Count == 0)
		{
			yield break;
		}

		yield return new OutOfStockListSection(sectionTitle);

		foreach (var dish in GenerateOutOfStockListDishes(outOfStockListProducts))
		{
			yield return dish;
		}
	}

	private static IEnumerable<IOutOfStockListItem> GenerateOutOfStockListDishes(List<OutOfStockPosition> outOfStockListProducts)
	{
		return outOfStockListProducts.Select(product => new OutOfStockListPosition(product.Id, product.Name, product.Amount));
	}
}
