/*
 * Table order view model whose order is looked up by a client card. The identifier string is
 * passed to the inherited GetOrderByClientCard, and log entries are written under this type's
 * name.
 */
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;

public class ClientCardOrderViewModel : TableOrderViewModel<string>
{
	public ClientCardOrderViewModel(ICourseHandler courseHandler, ILoginSession loginSession, IMenuService menuService, IOrderService orderService) : base(courseHandler, loginSession, menuService, orderService)
	{
	}

	public override Task<Order> InitializeOrder(string clientIdentifier) => GetOrderByClientCard(clientIdentifier);
	protected override ILogger GetLogger() => LogHost.GetLogger<ClientCardOrderViewModel>();
}
