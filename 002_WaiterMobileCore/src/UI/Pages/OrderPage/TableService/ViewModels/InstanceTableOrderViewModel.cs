/*
 * View model for a table-service order that already exists as a domain Order. It passes its four
 * services to the shared table base, and initialization needs no creation step.
 */
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServicePageElements.ActionMode;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels
{
    public class InstanceTableOrderViewModel : TableOrderViewModel<Order>
    {
        public InstanceTableOrderViewModel(
            ICourseHandler courseHandler, 
            ILoginSession loginSession,
            IMenuService menuService,
            IOrderService orderService)
            : base(courseHandler, loginSession, menuService, orderService) { }

        /// <summary>
        /// Returns a completed task holding the same Order instance, with no service call.
        /// </summary>
        public override Task<Order> InitializeOrder(Order order) =>
            Task.FromResult(order);

        protected override ILogger GetLogger() =>
            LogHost.GetLogger<InstanceTableOrderViewModel>();
    }
}
