/*
 * Lists the order's marked, undeleted products for scanning and exposes the order, repository and
 * login session that each row uses to save its code. Each saved code calls OnMarkingCodeChanged.
 * Once the order has no unscanned marked items, or when the waiter skips, the page closes and then
 * the caller's GoOn continuation runs.
 */
using MvvmCross.Commands;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.ScanMarkingCodePage;

/// <summary>
/// The order's marked items, scanned or not, before the payment: a tap scans an item's code. Once
/// every code is scanned, or when the waiter skips them, the payment goes on.
/// </summary>
public class ScanMarkingCodeViewModel(IOrderRepository orderRepository, ILoginSession loginSession)
    : ViewModel<ScanMarkingCodeViewModel.Parameter>, IScanMarkingCodeViewModel, ITitleViewModel
{
    public record Parameter(Order Order, Func<Task> GoOn);

    public string Title => Translate.ScanTheMarkingCode;

    public Order Order => NavigationParameter.Order;

    public IOrderRepository OrderRepository => orderRepository;

    public ILoginSession LoginSession => loginSession;

    public IReadOnlyList<ObservableMarkingOrderItem> Items { get; private set; } = [];

    public MvxAsyncCommand<ObservableMarkingOrderItem> ItemClickCommand => new(x => x.ScanMarkingCode());

    public TryCatchMvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    public TryCatchMvxAsyncCommand SkipCommand => new(() =>
    {
        AppAnalytics.TrackEvent(AppAnalytics.Event.SkipMarkedItems);
        return GoOn();
    });

    public override void Prepare(Parameter parameter)
    {
        base.Prepare(parameter);
        // Products are gathered across all guests; deleted or unmarked products get no row.
        Items = Order.Guests.SelectMany(x => x.Items).OfType<OrderProduct>()
            .Where(x => x.Product.IsMarked && !x.Deleted)
            .Select(x => new ObservableMarkingOrderItem(this, x))
            .ToList();
        AppAnalytics.TrackEvent(AppAnalytics.Event.OpenUnscannedMarkItemsList);
    }

    public void OnMarkingCodeChanged()
    {
        // The check reads the order itself, whose product each row updates before calling here.
        if (!Order.HasUnscannedMarkingItems())
            GoOn();
    }

    private async Task GoOn()
    {
        // Closing comes first, so the continuation runs with this page already gone.
        await NavigationService.Close(this).ConfigureAwait(false);
        await NavigationParameter.GoOn().ConfigureAwait(false);
    }
}
