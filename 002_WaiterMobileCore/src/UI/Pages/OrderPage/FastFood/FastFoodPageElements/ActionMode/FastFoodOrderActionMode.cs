using System;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.FastFoodPageElements.ActionMode
{
    /// <summary>
    /// Implementation of action mode for Fast food order.
    /// A fast food order cannot contain more than one person, hence moving items to another guest is not supported.
    /// </summary>
    public class FastFoodOrderActionMode(IOrderViewModel viewModel)
        : ObservableActionMode(viewModel)
    {
        #region ObservableActionMode

        /// <summary>
        /// Throws on every call, before anything is moved. A fast-food order holds a single guest,
        /// so there is no other guest to move items to.
        /// </summary>
        public override void MoveItemsToGuest(ObservableGuestSection guestToMoveItemsTo)
            => throw new Exception("Fast-food order cannot contain more than one guest. Hence, moving existingCollection is not possible.");

        #endregion ObservableActionMode
    }
}
