/*
 * Drives dish search on the order page. Each change to Query either drops back out of search or,
 * after a 250 ms pause with no newer input, searches the menu service and replaces the menu level
 * with a results level of at most 50 products. The pending search lives in one shared timer that
 * ClearQuery, HandleEmptyInput and each new schedule dispose, so only the last query typed within
 * the pause runs. The host supplies keyboard show and hide through the fluent setters, and these
 * must be set before Start, Stop, HideKeyboard or ScanBarcode run, or invoking the null action
 * throws.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Resources;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems.Groups;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Microsoft.Extensions.Logging;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Search;

public class ObservableSearch : MvxNotifyPropertyChanged, ISearchController
{
		private readonly IOrderViewModel viewModel;
		private readonly ILoginSession loginSession;
		private readonly IMenuService menuService;
		private readonly ILogger<ObservableSearch> _logger;

		public ObservableSearch(
				IOrderViewModel viewModel,
				ILoginSession loginSession,
				IMenuService menuService)
		{
				this.viewModel = viewModel;
				this.loginSession = loginSession;
				this.menuService = menuService;
				_logger = LogHost.GetLogger<ObservableSearch>();
		}

		private MvxCommand? _stopCommand;

		/// <summary>
		/// Created on first use and then reused, so bindings always get the same command instance.
		/// </summary>
		public MvxCommand StopCommand => _stopCommand ??= new MvxCommand(Stop);

		private MvxCommand? _clearQueryAndReturnToMenuCommand;

		public MvxCommand ClearQueryAndReturnToMenuCommand => _clearQueryAndReturnToMenuCommand ??= new MvxCommand(ClearQueryAndReturnToMenu);

		public MvxAsyncCommand ScanBarcodeCommand => _scanBarcodeCommand ??= new MvxAsyncCommand(ScanBarcode);

		private string _query;

		public string Query
		{
				get => _query;
				// SetProperty calls QueryChanged only when the value actually changes, so setting
				// the same text again does not reschedule a search.
				set => SetProperty(ref _query, value, QueryChanged);
		}

		public string Hint => Translate.search_dish;

		public string NothingFoundText => Translate.NothingFound;

		/// <summary>
		/// The search state is read from the menu level rather than kept here, so leaving results
		/// by any route makes this false.
		/// </summary>
		public bool IsActive => viewModel.Menu.Level is SearchResultsMenuLevel;

		public void Start()
		{
				_showKeyboard();
		}

		public void Stop()
		{
				ClearQuery();
				_hideKeyboard();
				// Unlike ClearQueryAndReturnToMenu, this leaves search completely by going to the
				// menu home rather than one level back.
				viewModel.Menu.GoHome();
		}

		private void ClearQueryAndReturnToMenu()
		{
        ClearQuery();

        if (IsActive)
        {
            viewModel.Menu.GoToPreviousLevel();
        }
    }

		public void ClearQuery()
		{
				// Writes the field directly, so QueryChanged does not run and the menu level is
				// left to the caller. A search still waiting for its timer is dropped.
				_timer?.Dispose();
				_query = string.Empty;
				RaisePropertyChanged(nameof(Query));
		}

		private Timer? _timer;
		private Action _showKeyboard;
		private Action _hideKeyboard;
		private MvxAsyncCommand _scanBarcodeCommand;

		public ObservableSearch SetShowKeyboardAction(Action showKeyboard)
		{
				_showKeyboard = showKeyboard;
				return this;
		}

		public ObservableSearch SetHideKeyboardAction(Action hideKeyboard)
		{
				_hideKeyboard = hideKeyboard;
				return this;
		}

		private void QueryChanged()
		{
				var query = Query;

				if (string.IsNullOrWhiteSpace(query))
				{
						HandleEmptyInput(query);
						return;
				}

				ScheduleUpdateResults(query);
		}

		public void HandleEmptyInput(string query)
		{
				// A search still waiting for its timer is dropped. Only an exactly empty query
				// leaves the results; a whitespace-only query keeps the current level.
				_timer?.Dispose();
				if (query == string.Empty && IsActive)
				{
						viewModel.Menu.GoToPreviousLevel();
				}
		}

		private void ScheduleUpdateResults(string query)
		{
				_timer?.Dispose();
				// The timer fires once: a 250 ms delay with a Timeout.Infinite period. If "p",
				// "pi" and "piz" are typed less than 250 ms apart, the first two timers are
				// disposed and only "piz" is searched. The callback runs on a thread-pool thread.
				_timer = new Timer(_ => UpdateResults(query), null, 250, Timeout.Infinite);
		}

		private void UpdateResults(string query)
		{
				var searchResults = SearchForProducts(query, viewModel.TableSection);
				SetResults(searchResults);
		}

		public IEnumerable<Product> SearchForProducts(string searchString, Section section)
		{
				var results = menuService.SearchForProducts(searchString, section);

				// The relevance sort puts the names needing the fewest edits to match the query
				// first. Otherwise the results are alphabetical. Both branches cap the list at 50.
				if (FeatureFlags.SearchResultsRelevantSortEnabled && searchString != null)
				{
						return results.OrderBy(x => x.Name.GetLevenshteinDistance(searchString)).Take(50);
				}

				return results.OrderBy(x => x.Name).Take(50);
		}

		private void SetResults(IEnumerable<Product> searchResults)
		{
				var observableMenuProducts = new List<ObservableMenuProduct>();
				foreach (var product in searchResults)
				{
						var productGroup = menuService.GetProductGroup(product);
						observableMenuProducts.Add(new ObservableMenuProduct(product, new ObservableMenuProductGroup(productGroup, loginSession)));
				}

				var previousLevel = viewModel.Menu.Level;
				if (previousLevel is SearchResultsMenuLevel)
				{
						// When new results replace old ones, the new level points back to the
						// level before search, so searches don't stack. For example, menu, then
						// results for "pi", then results for "piz" still has menu as its Previous,
						// and one step back leaves search.
						previousLevel = previousLevel.Previous;
				}

				// The label reads Query at the moment the results are set.
				viewModel.Menu.Level = new SearchResultsMenuLevel(Query ?? "", observableMenuProducts, previousLevel);
		}

		public void HideKeyboard()
		{
				_hideKeyboard();
		}

		private Task ScanBarcode()
		{
				HideKeyboard();
				_logger.LogInformation("Add item by barcode - Open camera");
				// The camera page receives Menu.AddItemToOrderByBarcode as its result handler, so
				// a scanned string goes straight to adding an item.
				return viewModel.NavigationService.Navigate<ScanBarcodeToAddItemCameraViewModel, ViewModelResultParameter<string>>(
						new ViewModelResultParameter<string>(viewModel.Menu.AddItemToOrderByBarcode));
		}
}
