/*
 * Defines the marking-code scanning page's view model. It exposes the current order, navigation,
 * the order repository and the login session, along with a close command and a hook to call when
 * the marking code changes.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ScanMarkingCodePage;

public interface IScanMarkingCodeViewModel
{
    Order Order { get; }
    IMvxNavigationService NavigationService { get; }
    IOrderRepository OrderRepository { get; }
    ILoginSession LoginSession { get; }
    TryCatchMvxAsyncCommand CloseCommand { get; }

    void OnMarkingCodeChanged();
}
