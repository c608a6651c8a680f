using MvvmCross.Commands;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.QuickOrderActions;

/// <summary>
/// The actions on an order of the orders list: change its waiter, and delete it once printed where the waiter may
/// remove printed items. A tap closes the sheet, then runs the action.
/// </summary>
public class QuickOrderActionsViewModel(IOrderService orderService) : ViewModel<QuickOrderActionsViewModel.Parameter>
{
    public record Parameter(Order Order, IOrdersViewModel OrdersViewModel);

    public IReadOnlyList<ObservableQuickOrderAction> Actions { get; private set; } = [];

    public MvxAsyncCommand<ObservableQuickOrderAction> ActionClickCommand => new TryCatchMvxAsyncCommand<ObservableQuickOrderAction>(async action =>
    {
        await NavigationService.Close(this).ConfigureAwait(false);
        await action.Click().ConfigureAwait(false);
    });

    public override void Prepare(Parameter parameter)
    {
        base.Prepare(parameter);
        var (order, ordersViewModel) = parameter;
        var products = order.Guests.SelectMany(x => x.Items).OfType<OrderProduct>().Where(x => !x.Deleted).ToList();
        List<ObservableQuickOrderAction> actions = [new ObservableChangeWaiterAction(orderService, order, ordersViewModel)];
        if (products.Any(x => x.Status >= OrderItemStatusInternal.WaitingCooking)
            && ordersViewModel.ViewModelService.LoginSession.UserHasPermission(UserPermission.RemovePrintedItems))
            actions.Add(new ObservableDeletePrintedOrderAction(order.Id, ordersViewModel, products, orderService));
        Actions = actions;
    }
}
