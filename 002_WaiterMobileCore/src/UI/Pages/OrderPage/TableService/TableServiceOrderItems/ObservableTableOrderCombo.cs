/*
 * Wraps a combo on a table-service order. SetCourse applies one course to every product inside the
 * combo and saves each one through the order service. Copy builds an independent combo from the
 * current skeleton. Scanning a marking code is refused for these combos.
 */
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderItems;

public class ObservableTableOrderCombo : ObservableOrderCombo
{
		private readonly ITableOrderViewModel viewModel;

		public ObservableTableOrderCombo(ITableOrderViewModel viewModel, OrderCombo orderCombo) : base(viewModel, orderCombo)
		{
				this.viewModel = viewModel;
		}

		/// <summary>
		/// The course can be chosen only while kitchen courses are on and the combo is still
		/// Pending or New.
		/// </summary>
		public override bool IsCourseVisible =>
				viewModel.CourseHandler.KitchenCoursesEnabled
				&& Status is OrderItemStatusInternal.Pending or OrderItemStatusInternal.New;

		public override void SetCourse(Course course)
		{
				base.SetCourse(course);
				// Each skeleton product is given the combo's course number and saved under its own
				// Id, so the stored order holds the course for every product, not only for the
				// combo.
				foreach (var orderToBuy in OrderCombo.Skeleton)
				{
						orderToBuy.Value.Course = course.Number;
						viewModel.OrderService.SaveOrderItemCourse(viewModel.Order, orderToBuy.Value.Id, course.Number);
				}

				RaisePropertyChanged(nameof(Course));
		}

		public override Task ScanMarkingCode() => throw new NotSupportedException();

		/// <summary>
		/// The copy is a combo of its own and keeps the skeleton keys. Products and modifiers get new Ids,
		/// status resets, and kitchen and print times are cleared.
		/// </summary>
		protected override ObservableTableOrderCombo Copy()
		{
				var copiedOrderProducts = new Dictionary<Guid, OrderProduct>();
				foreach (var productToBuyForCopy in OrderCombo.Skeleton)
				{
						// This runs on the source product, before that product's Course is read
						// into the copy below.
						ViewModel.SetCourseForNewProduct(productToBuyForCopy.Value);
						copiedOrderProducts.Add(productToBuyForCopy.Key,
								new OrderProduct(Guid.NewGuid(), productToBuyForCopy.Value.Product)
								{
										Amount = productToBuyForCopy.Value.Amount,
										Size = productToBuyForCopy.Value.Size,
										Modifiers = productToBuyForCopy.Value.Modifiers
												.Select(x => x with { Id = Guid.NewGuid() })
												.ToList(),
										PriceDto = productToBuyForCopy.Value.PriceDto,
										Status = default,
										Deleted = productToBuyForCopy.Value.Deleted,
										Comment = productToBuyForCopy.Value.Comment,
										CookingFinishTime = null,
										CookingStartTime = null,
										Course = productToBuyForCopy.Value.Course,
										PrintTime = null,
										ServeTime = null
								});
		}

		// The copy gets a fresh Id but keeps the amount, price, name and source action, and it
		// wraps the dictionary of copied products built above.
		var copiedOrderCombo = new OrderCombo(Guid.NewGuid())
		{
				Amount = OrderCombo.Amount,
				Price = OrderCombo.Price,
				Name = OrderCombo.Name,
				SourceActionId = OrderCombo.SourceActionId,
				Skeleton = copiedOrderProducts
		};
		// The new wrapper shares this combo's table order view model.
		return new ObservableTableOrderCombo(viewModel, copiedOrderCombo);
}
}
