/*
 * View model for a table order built from an OrderDto. Initialization turns the DTO into a domain
 * Order through CreateOrder, and order taking is always started. When the user leaves an order
 * that is still empty, the order is deleted and the page closed instead of taking the base exit
 * path. A failed delete is only logged.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServicePageElements.ActionMode;
using Waiter.Mobile.Core.UI.SeedWork;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO.OrderCreation;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels
{
    public class NewOrderViewModel : TableOrderViewModel<OrderDto>
    {
        public NewOrderViewModel(
            ICourseHandler courseHandler,
            ILoginSession loginSession,
            IMenuService menuService,
            IOrderService orderService)
            : base(courseHandler, loginSession, menuService, orderService) { }

        public override Task<Order> InitializeOrder(OrderDto order) =>
            CreateOrder(order);

        protected override ILogger GetLogger() =>
            LogHost.GetLogger<NewOrderViewModel>();

        protected override async Task ExitFromOrder(Order order)
        {
            // IsOrderEmpty from the table base is true with at most one guest section and no
            // items, so an order opened and left untouched is removed.
            if (IsOrderEmpty)
            {
                await DeleteOrder(order.Id)
                    .ConfigureAwait(false);
                await JustClose()
                    .ConfigureAwait(false);
            }
            else
            {
                await base.ExitFromOrder(order)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Any service exception is caught and logged as a warning under the method name, so
        /// ExitFromOrder still reaches JustClose when the delete fails.
        /// </summary>
        private async Task DeleteOrder(Guid orderId)
        {
            try
            {
                await OrderService.DeleteOrder(orderId)
                    .ConfigureAwait(false);
            }            
            catch (Exception e)
            {
                Logger.LogWarning(e, nameof(DeleteOrder));
            }
        }


        protected override bool NeedToStartOrderTaking() => true;
    }
}
