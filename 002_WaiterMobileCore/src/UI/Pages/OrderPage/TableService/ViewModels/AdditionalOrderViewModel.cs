/*
 * Table order view model for an additional order attached to an existing table. InitializeOrder
 * asks the order service to create a new additional order from the parent table's Id.
 */
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Shared.Domain.OrderAggregate;
using Table = Waiter.Shared.Domain.Table;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

public class AdditionalOrderViewModel : TableOrderViewModel<Table>
{
	public AdditionalOrderViewModel(ICourseHandler courseHandler, ILoginSession loginSession, IMenuService menuService, IOrderService orderService) : base(courseHandler, loginSession, menuService, orderService)
	{
	}

	/// <summary>
	/// Log entries are written under this type's own name.
	/// </summary>
	protected override ILogger GetLogger() => LogHost.GetLogger<AdditionalOrderViewModel>();
	public override Task<Order> InitializeOrder(Table parentOrderTable) => OrderService.CreateAdditionalOrder(parentOrderTable.Id);
}
