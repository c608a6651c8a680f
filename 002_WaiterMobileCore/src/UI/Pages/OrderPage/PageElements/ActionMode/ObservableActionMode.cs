/*
 * Drives the order page's multi-select action mode over the view model's items. Every assignment
 * to IsOn makes each guest section re-raise all its properties so bindings that depend on action
 * mode refresh, and switching it off deselects all items. The print, remove and move commands are
 * each created once on first use. Each command captures the selected items, calls TurnOff, which
 * the owner must assign, and hands the captured list to the view model. Subclasses decide how
 * items move to a guest section.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using MvvmCross.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.ActionMode
{
    public abstract class ObservableActionMode : MvxNotifyPropertyChanged, IObservableActionMode
    {
        private readonly IOrderViewModel _viewModel;
        private readonly ILogger<ObservableActionMode> _logger;
        private bool _isOn;
        private TryCatchMvxAsyncCommand _printCommand;
        private MvxAsyncCommand _removeCommand;
        private TryCatchMvxAsyncCommand _moveToNewOrderCommand;

        protected ObservableActionMode(IOrderViewModel viewModel)
        {
            _viewModel = viewModel;
            _logger = LogHost.GetLogger<ObservableActionMode>();
        }

        public IReadOnlyList<IObservableItem> SelectedDishes
        {
            get
            {
                // A new list is built on every read from the current IsSelected flags, so callers
                // needing a stable set must capture it before the selection changes.
                return _viewModel.Items.Where(x => x.IsSelected).ToList();
            }
        }

        /// <summary>
        /// Receives the count recomputed by NotifySelectedItemsChanged; when it is null the count
        /// is only logged.
        /// </summary>
        public System.Action<int> SelectedOrderItemsChanged { get; set; }

        public System.Action TurnOn { get; set; }

        public System.Action TurnOff { get; set; }

        public bool IsOn
        {
            get => _isOn;
            set
            {
                SetProperty(ref _isOn, value);
                // This runs on every assignment, even when SetProperty finds the value unchanged.
                foreach (ObservableGuestSection guestSection in _viewModel.GuestSections)
                {
                    guestSection.RaiseAllPropertiesChanged();
                }

                if (value == false)
                {
                    _viewModel.DeselectAllItems();
                }
            }
        }

        public string MoveToNewOrderButtonText => Translate.MoveToNewOrder;

        public string PrintButtonText => Translate.Print;

        public MvxAsyncCommand RemoveCommand => _removeCommand ??= new MvxAsyncCommand(Remove);

        public TryCatchMvxAsyncCommand PrintCommand => _printCommand ??= new TryCatchMvxAsyncCommand(Print);

        public TryCatchMvxAsyncCommand MoveToNewOrderCommand => _moveToNewOrderCommand ??= new TryCatchMvxAsyncCommand(Move);

        public void NotifySelectedItemsChanged()
        {
            int selectedDishesCount = _viewModel.Items.Count(x => x.IsSelected);
            _logger.LogInformation("Selected items {Count}", selectedDishesCount);
            SelectedOrderItemsChanged?.Invoke(selectedDishesCount);
        }

        public abstract void MoveItemsToGuest(ObservableGuestSection guestToMoveItemsTo);

        private Task Move()
        {
            _logger.LogInformation("Action mode - MoveItems");
            var dishes = SelectedDishes;
            // The selection is captured first so a TurnOff handler that clears IsOn, which
            // deselects all items, cannot empty it; calling TurnOff throws if no handler was
            // assigned.
            TurnOff();
            return _viewModel.MoveItems(dishes);
        }

        private Task Remove()
        {
            _logger.LogInformation("Action mode - Delete");
            var dishes = SelectedDishes;
            TurnOff();
            return _viewModel.RemoveItems(dishes);
        }

        private async Task Print()
        {
            _logger.LogInformation("Action mode - Print");
            var dishes = SelectedDishes;
            TurnOff();

            // Print failures are logged and shown as an alert instead of propagating, and action
            // mode is not turned back on afterwards.
            try
            {
                AppAnalytics.TrackEvent("item_printed", "items_selected", dishes.Count);
                await _viewModel.PrintNotPrintedItemsWithOrderTypeIfRequired(dishes).ConfigureAwait(false);
            }
            catch (System.Exception exception)
            {
                _logger.LogError(exception, "Failed to print items.");
                await _viewModel.HideProgressShowAlert(exception).ConfigureAwait(false);
            }
        }
    }
}
