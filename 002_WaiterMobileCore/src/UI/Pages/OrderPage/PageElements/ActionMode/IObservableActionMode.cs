/*
 * Multi-select mode of the order page. It has an on flag and the selected dishes, plus print,
 * move-to-new-order and remove commands with their button texts. TurnOn, TurnOff and
 * SelectedOrderItemsChanged, which takes an int, are settable callbacks.
 * NotifySelectedItemsChanged reports selection changes, and MoveItemsToGuest moves the selection
 * into a table-service guest section.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.ActionMode
{
    public interface IObservableActionMode
    {
        bool IsOn { get; set; }
        string MoveToNewOrderButtonText { get; }
        TryCatchMvxAsyncCommand MoveToNewOrderCommand { get; }
        string PrintButtonText { get; }
        TryCatchMvxAsyncCommand PrintCommand { get; }
        MvxAsyncCommand RemoveCommand { get; }
        IReadOnlyList<IObservableItem> SelectedDishes { get; }
        Action<int> SelectedOrderItemsChanged { get; set; }
        Action TurnOff { get; set; }
        Action TurnOn { get; set; }

        void MoveItemsToGuest(ObservableGuestSection guestToMoveItemsTo);

        void NotifySelectedItemsChanged();
    }
}
