using MvvmCross.Commands;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;

/// <summary>
/// The stopped dishes, the newly stopped on top, then the dishes running out, the fewest left
/// first. The list known already shows at once; the server's list follows.
/// </summary>
public class OutOfStockListViewModel(IOutOfStockListViewModelService viewModelService) : ViewModel<object?>, ITitleViewModel
{
	private IReadOnlyList<IOutOfStockListItem> _items = [];

	public string Title => Translate.OutOfStockList;

	public IReadOnlyList<IOutOfStockListItem> Items
	{
		get => _items;
		private set => SetProperty(ref _items, value);
	}

	public MvxAsyncCommand RefreshCommand => new TryCatchMvxAsyncCommand(Refresh);

	public MvxAsyncCommand ExitCommand => new(() => NavigationService.Close(this));

	public override Task Initialize()
	{
		AppAnalytics.TrackEvent(AppAnalytics.Event.OpenOutOfStockList);
		if (viewModelService.HasCachedOutOfStockList)
			Items = viewModelService.GetCachedOutOfStockList();
		return RefreshCommand.ExecuteAsync();
	}

	private async Task Refresh() => Items = await DoWithProgress(viewModelService.GetUpdatedOutOfStockList()).ConfigureAwait(false);
}
