/*
 * Fast-food variant of the observable order combo: it hides the course and duplicates a combo as
 * fresh items. Copy rebuilds the skeleton product by product and lets the view model assign each
 * new product a course. It then wraps a new OrderCombo, under a new Id, in a new observable bound
 * to the same fast-food view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.FastFoodOrderItems
{
    public class ObservableFastFoodOrderCombo(IFastFoodOrderViewModel viewModel, OrderCombo orderCombo)
        : ObservableOrderCombo(viewModel, orderCombo)
    {
        /// <summary>
        /// Kept as the fast-food view model so Copy can pass the same one to the observable it
        /// builds.
        /// </summary>
        private readonly IFastFoodOrderViewModel _viewModel = viewModel;

        /// <summary>
        /// Combos in fast-food orders never show a course.
        /// </summary>
        public override bool IsCourseVisible => false;

        /// <summary>
        /// Rebuilds every skeleton product under a new Id with status New and cleared cooking,
        /// print and serve times, in a combo of its own Id. Skeleton keys stay the same as in the
        /// source.
        /// </summary>
        protected override ObservableFastFoodOrderCombo Copy()
        {
            var newSkeleton = new Dictionary<Guid, OrderProduct>();

            foreach (var orderProductKeyValuePair in OrderCombo.Skeleton)
            {
                // Amount, Size, PriceDto, Deleted, Comment and Course carry over from the source
                // product. Each modifier is copied by a with expression that changes only its Id,
                // so no modifier is shared with the source.
                newSkeleton.Add(orderProductKeyValuePair.Key,
                    new OrderProduct(Guid.NewGuid(), orderProductKeyValuePair.Value.Product)
                    {
                        Amount = orderProductKeyValuePair.Value.Amount,
                        Size = orderProductKeyValuePair.Value.Size,
                        Modifiers = orderProductKeyValuePair.Value.Modifiers.Select(x => x with { Id = Guid.NewGuid() }).ToList(),
                        PriceDto = orderProductKeyValuePair.Value.PriceDto,
                        Status = OrderItemStatusInternal.New,
                        Deleted = orderProductKeyValuePair.Value.Deleted,
                        Comment = orderProductKeyValuePair.Value.Comment,
                        CookingFinishTime = default,
                        CookingStartTime = default,
                        Course = orderProductKeyValuePair.Value.Course,
                        PrintTime = default,
                        ServeTime = default
                    });

                // Runs on the copy, so the source combo's products keep their Course.
                ViewModel.SetCourseForNewProduct(newSkeleton[orderProductKeyValuePair.Key]);
            }

            // The combo's Amount, Price, Name and SourceActionId carry over, so the copy prices
            // and names like the source.
            var newOrderComboCopy = new OrderCombo(Guid.NewGuid())
            {
                Amount = OrderCombo.Amount,
                Price = OrderCombo.Price,
                Name = OrderCombo.Name,
                SourceActionId = OrderCombo.SourceActionId,
                Skeleton = newSkeleton
            };

            // Built on the same fast-food view model, so the copy also hides its course.
            return new ObservableFastFoodOrderCombo(_viewModel, newOrderComboCopy);
        }
    }
}
