/*
 * Action mode for a table order in which the selected dishes can be moved to another guest, split
 * or mixed. A move updates the domain item lists of the old and new guests. It then reorders the
 * flat Elements list so that each moved item lands at the end of the target guest's block. Next it
 * reports the move to analytics and the order service and turns the mode off. Split and Mix each
 * need exactly one selected table order product; they turn the mode off before handing that item
 * to the view model.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServicePageElements.ActionMode;

public class TableOrderActionMode : ObservableActionMode, ITableOrderActionMode
{
    private readonly Microsoft.Extensions.Logging.ILogger<TableOrderActionMode> _logger;
    private ITableOrderViewModel _viewModel;
    private TryCatchMvxAsyncCommand _splitCommand;
    private MvxAsyncCommand _mixCommand;

    public TableOrderActionMode(ITableOrderViewModel viewModel) : base(viewModel)
    {
        _viewModel = viewModel;
        _logger = Infrastructure.Logging.LogHost.GetLogger<TableOrderActionMode>();
    }

    public TryCatchMvxAsyncCommand SplitCommand => 
        _splitCommand ?? (_splitCommand = new TryCatchMvxAsyncCommand(Split));
    public MvxAsyncCommand MixCommand => 
        _mixCommand ?? (_mixCommand = new MvxAsyncCommand(Mix));

    public override void MoveItemsToGuest(ObservableGuestSection guestToMoveItemsTo)
    {
        // Dishes already under the target guest are left out, so they are neither reordered nor
        // added to that guest twice.
        List<IObservableItem> itemsToMove = SelectedDishes.Where(x => !_viewModel.SectionContainsDish(guestToMoveItemsTo, x)).ToList();
        // Each item's current section must be a guest section or the cast throws; a guest holding
        // several moved items is updated once per item, which is harmless since RemoveAll by Id
        // repeats without effect.
        foreach (ObservableGuestSection previous in itemsToMove.Select(_viewModel.SectionWithDish).Cast<ObservableGuestSection>())
            UpdateGuestAfterRemovingItems(previous, itemsToMove);
        UpdateGuestAfterAddingItems(guestToMoveItemsTo, itemsToMove);

        foreach (IObservableItem element in itemsToMove)
        {
            // Indices are looked up again on every pass because each Move shifts positions in
            // Elements.
            var guestIndex = _viewModel.Elements.IndexOf(guestToMoveItemsTo);
            var elementIndex = _viewModel.Elements.IndexOf(element);

            // A guest's items are the run of IObservableItem elements right after its header. For
            // example, with [G1, A, B, G2, C], moving C to G1 gives guestIndex 1, count 2 (A, B),
            // newElementIndex 3.
            var guestItemsCount =
                _viewModel.Elements.Skip(guestIndex += 1).TakeWhile(x => x is IObservableItem).Count();
            var newElementIndex = guestIndex + guestItemsCount;
            // Moving forward subtracts one because taking the element out first shifts later
            // entries left. With [G1, A, G2, B], moving A to G2 targets 4, so the call is Move(1,
            // 3), which gives [G1, G2, B, A]; for C above it is Move(4, 3).
            _viewModel.Elements.Move(elementIndex, newElementIndex > elementIndex ? newElementIndex - 1 : newElementIndex);
        }

        AppAnalytics.TrackEvent("items_moved_to_guest", "items_selected", itemsToMove.Count);
        _viewModel.OrderService.MoveItemsToGuest(_viewModel.Order, guestToMoveItemsTo.Id, itemsToMove.Select(x => x.Id).ToList());
        TurnOff();
    }

    private static void UpdateGuestAfterAddingItems(ObservableGuestSection newGuest, List<IObservableItem> itemsToMove)
    {
        // Only products and combos are appended to the new guest's domain items.
        newGuest.DomainGuest.Items.AddRange(itemsToMove.OfType<ObservableOrderProduct>().Select((x => x.OrderProduct)));
        newGuest.DomainGuest.Items.AddRange(itemsToMove.OfType<ObservableOrderCombo>().Select((x => x.OrderCombo)));
                    
        newGuest.RaiseAllPropertiesChanged();
    }
		
    private static void UpdateGuestAfterRemovingItems(ObservableGuestSection previous, List<IObservableItem> itemsToMove)
    {
        previous.DomainGuest.Items.RemoveAll(x => itemsToMove.Any(y => y.Id == x.Id));
        previous.RaiseAllPropertiesChanged();
    }

    private Task Split()
    {
        _logger.LogInformation("Action mode - Split");

        // Single throws unless exactly one selected dish is an ObservableTableOrderProduct.
        ObservableTableOrderProduct item = SelectedDishes.OfType<ObservableTableOrderProduct>().Single();

        // Action mode ends before the split starts, so the selection is cleared while the view
        // model works.
        TurnOff();

        return _viewModel.SplitOrderItem(item);
    }

    private Task Mix()
    {
        _logger.LogInformation("Action mode - MixItems");
        
        // Same rule as Split: exactly one selected table order product is required, or Single
        // throws.
        ObservableTableOrderProduct item = SelectedDishes.OfType<ObservableTableOrderProduct>().Single();

        TurnOff();

        return _viewModel.MixOrderItems(item);
    }
}
