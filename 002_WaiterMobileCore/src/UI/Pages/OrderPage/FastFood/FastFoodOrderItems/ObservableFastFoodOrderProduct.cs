/*
 * Fast-food variant of the observable order product: the course is hidden, and Copy makes a new
 * product from the source's product, size and modifiers, each under a new Id.
 */
using System;
using System.Linq;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.FastFoodOrderItems
{
    public class ObservableFastFoodOrderProduct(IFastFoodOrderViewModel viewModel, OrderProduct orderProduct)
        : ObservableOrderProduct(viewModel, orderProduct)
    {
        private readonly IFastFoodOrderViewModel _viewModel = viewModel;

        public override bool IsCourseVisible => false;

        protected override ObservableFastFoodOrderProduct Copy()
        {
            // Amount is fixed at 1 rather than copied. Status, comment, price and times are not
            // set here, so none come from the source.
            var newOrderProduct = new OrderProduct(Guid.NewGuid(), OrderProduct.Product)
            {
                Amount = 1, //not applicable for fast-food
                Size = OrderProduct.Size,
                Modifiers = OrderProduct
                    .Modifiers
                    .Select(x => x with { Id = Guid.NewGuid() }).ToList(),
            };

            // The course is set before the observable wraps the product.
            ViewModel.SetCourseForNewProduct(newOrderProduct);

            return new ObservableFastFoodOrderProduct(_viewModel, newOrderProduct);
        }
    }
}
