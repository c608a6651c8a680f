/*
 * Wraps a single product on a table-service order. A course change is written to the product and
 * saved. A copy starts as one fresh unit. IsSplitAllowed decides whether the product can be
 * divided among guests.
 */
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderItems;

public class ObservableTableOrderProduct : ObservableOrderProduct
{
		private readonly ITableOrderViewModel viewModel;

		public ObservableTableOrderProduct(ITableOrderViewModel viewModel, OrderProduct orderProduct) : base(viewModel, orderProduct)
		{
				this.viewModel = viewModel;
		}

		public override bool IsCourseVisible =>
				viewModel.CourseHandler.KitchenCoursesEnabled
				&& Status is OrderItemStatusInternal.Pending or OrderItemStatusInternal.New;

		public override void SetCourse(Course course)
		{
				base.SetCourse(course);
				// After the base handling, the course is stored on the domain product and saved by
				// the product's Id.
				OrderProduct.Course = course.Number;
				viewModel.OrderService.SaveOrderItemCourse(viewModel.Order, OrderProduct.Id, course.Number);
				RaisePropertyChanged(nameof(Course));
		}

		protected override ObservableTableOrderProduct Copy()
		{
				// Only the product, size and modifiers carry over. The amount is always 1, and
				// each modifier gets a new Id, so the copy shares no Ids with the source.
				var copiedOrderProduct = new OrderProduct(Guid.NewGuid(), OrderProduct.Product)
				{
						Amount = 1M,
						Size = OrderProduct.Size,
						Modifiers = OrderProduct.Modifiers
								.Select(x => x with { Id = Guid.NewGuid() })
								.ToList()
				};
				ViewModel.SetCourseForNewProduct(copiedOrderProduct);
				return new ObservableTableOrderProduct(viewModel, copiedOrderProduct);
		}

		public bool IsSplitAllowed(int guestsCount)
		{
				if (Deleted)
				{
						return false;
				}

				// Each guest's share must be at least 0.001. Amount 1 split across 3 guests gives
				// 0.333 and passes. Amount 0.002 across 3 gives about 0.00067 and fails. Fewer
				// than 2 guests never allows a split.
				return guestsCount >= 2
						&& Amount > 0.001M
						&& (Amount / guestsCount) >= 0.001M;
		}
}
