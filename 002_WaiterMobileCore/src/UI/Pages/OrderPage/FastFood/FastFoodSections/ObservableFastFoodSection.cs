using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.ActionMode;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.FastFoodSections
{
    /// <summary>
    /// Implementation of the main section for Fast food order. No possibility to diverge it into smaller subsections.
    /// </summary>
    public class ObservableFastFoodSection
        : ObservableSection, IVisibleObservableSection
    {
        private readonly IFastFoodOrderViewModel _viewModel;

        public ObservableFastFoodSection(IFastFoodOrderViewModel viewModel) : base(viewModel)
        {
            _viewModel = viewModel;
        }

        #region ObservableSection

        public override Guid Id => _id;

        public override string Name => string.Empty;

        public override Task AddItem(ObservableOrderProduct item)
        {
            _viewModel.AddElementToEnd(item);
            
            // Guests[0] is the order's only guest. An order with no guests throws here, after the
            // item has already been added to the view.
            _viewModel.OrderService.AddProduct(Order.Id, Order.Guests[0], item.OrderProduct);

            // ContinueWith has no options, so properties are raised once the open-price step ends,
            // whether it succeeds or faults; the returned task ends after both and keeps a fault.
            return item
                .AdjustOpenPrice()
                .ContinueWith(x => Task.WhenAll(x, RaiseAllPropertiesChanged())).Unwrap();
        }

        #region public override Task AddItem(ObservableOrderCoperto item)

        /// <summary>
        /// Throws as soon as it is called instead of returning a faulted task.
        /// </summary>
        public override Task AddItem(ObservableOrderCoperto item) => throw new Exception("No coperto in Fast Food orders is supported.");

        #endregion public override Task AddItem(ObservableOrderCoperto item)

        public override Task AddItem(ObservableOrderCombo item)
        {
            _viewModel.AddElementToEnd(item);

            _viewModel.OrderService.AddCombo(Order, Order.Guests[0], item.OrderCombo);

            return RaiseAllPropertiesChanged();
        }

        public override bool Equals(object? obj) => obj is ObservableFastFoodSection other && other.Id == _id;

        public override int GetHashCode() => _id.GetHashCode();

        #endregion ObservableSection

        /// <summary>
        /// Static, so every instance shares one Id and any two fast-food sections compare equal.
        /// </summary>
        private static readonly Guid _id = Guid.NewGuid();
    }
}
