/*
 * Fast-food page for an order that exists: initialization takes the given order as it is, with no
 * server call, and logging goes under this class's name.
 */
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels
{
    /// <summary>
    /// Fast-food order screen for an order that already exists.
    /// </summary>
    public class InstanceFastFoodOrderViewModel : FastFoodOrderViewModel<Order>
    {
        public InstanceFastFoodOrderViewModel(
            ICourseHandler courseHandler,
            ILoginSession loginSession,
            IMenuService menuService,
            IOrderService orderService)
            : base(courseHandler, loginSession, menuService, orderService) { }

        /// <summary>
        /// Returns an already completed task, so the order is ready at once.
        /// </summary>
        public override Task<Order> InitializeOrder(Order order) =>
            Task.FromResult(order);

        /// <summary>
        /// Each concrete page names its own logger for the base class to use.
        /// </summary>
        protected override ILogger GetLogger() =>
            LogHost.GetLogger<InstanceFastFoodOrderViewModel>();
    }
}
