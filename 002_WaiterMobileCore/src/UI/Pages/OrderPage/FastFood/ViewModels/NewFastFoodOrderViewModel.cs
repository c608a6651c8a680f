/*
 * Fast-food page that starts from an order description: initialization hands the OrderDto to the
 * base class's CreateOrder and uses the order it returns.
 */
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO.OrderCreation;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.FastFood.ViewModels
{
    /// <summary>
    /// Fast-food order screen that creates its order (no tables, one guest) on initialization.
    /// </summary>
    public class NewFastFoodOrderViewModel : FastFoodOrderViewModel<OrderDto>
    {
        public NewFastFoodOrderViewModel(
            ICourseHandler courseHandler,
            ILoginSession loginSession,
            IMenuService menuService,
            IOrderService orderService)
            : base(courseHandler, loginSession, menuService, orderService) { }

        /// <summary>
        /// No order exists before this call; the returned task gives the one CreateOrder makes.
        /// </summary>
        public override Task<Order> InitializeOrder(OrderDto order) =>
            CreateOrder(order);

        /// <summary>
        /// Logs under this class's name, apart from the existing-order page.
        /// </summary>
        protected override ILogger GetLogger() =>
            LogHost.GetLogger<NewFastFoodOrderViewModel>();
    }
}
