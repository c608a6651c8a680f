/*
 * Wraps one discount as a list row that tracks the matching order entry and applies or removes the
 * discount when clicked. Each change goes through the discounts service and then hands a task to
 * the owning page's callback, which refreshes the rows. A flexible-sum discount first opens the
 * sum page and is only added once that page returns a sum.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application.Services;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.DiscountSumPage;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.DiscountsPage;

public class ObservableDiscount : MvxNotifyPropertyChanged
{
    private readonly Discount _discount;
    private readonly Action<Task> _changingDiscountCallback;
    private readonly IMvxNavigationService _navigationService;
    private readonly ILogger<ObservableDiscount> _logger;
    private OrderDiscount? _orderDiscount;

    public ObservableDiscount(Discount discount, Action<Task> changingDiscountCallback,
        IMvxNavigationService navigationService)
    {
        _discount = discount;
        _changingDiscountCallback = changingDiscountCallback;
        _navigationService = navigationService;
        _logger = LogHost.GetLogger<ObservableDiscount>();
    }

    public Guid Id => _discount.Id;
    public string Name => _discount.Name;
    
    public bool CanApplyManually => _discount.CanApplyManually;

    public OrderDiscount? OrderDiscount
    {
        get => _orderDiscount;
        set
        {
            SetProperty(ref _orderDiscount, value);
            // Raising every property keeps IsChecked and Sum in step with the new entry, since
            // both are derived from it.
            RaiseAllPropertiesChanged();
        }
    }

    public bool IsChecked => Sum != null;
    public decimal? Sum => OrderDiscount?.Sum;

    public async Task OnClick(Order order, IDiscountsService discountsService)
    {
        // An unchecked manual discount is applied. Otherwise any discount with an order entry is
        // removed, including one that cannot be applied manually, and an unapplied non-manual
        // discount does nothing.
        if (CanApplyManually && !IsChecked)
        {
            await ApplyToOrder(order, _discount, discountsService)
                .ConfigureAwait(false);
        }
        else if (OrderDiscount != null)
        {
            await Remove(order, OrderDiscount, discountsService)
                .ConfigureAwait(false);
        }
    }

    public Task ApplyToOrder(Order order, Discount discount, IDiscountsService discountsService)
    {
        _logger.LogInformation("Apply {Discount}.", discount);
        if (!discount.IsFlexibleSum)
        {
            return AddDiscount(order, discount, discountsService);
        }

        return 
            AddFlexSumDiscount(order, discount, discountsService);
    }

    private Task AddFlexSumDiscount(Order order, Discount discount, IDiscountsService discountsService)
    {
        // The returned task completes with the navigation, not with the add. The add starts inside
        // the callback once a sum is entered, and its pending task is passed on so the page awaits
        // it.
        return _navigationService.Navigate<DiscountSumViewModel, DiscountSumViewModel.Parameter>(
            new DiscountSumViewModel.Parameter(
                discount,
                Callback: sum =>
                {
                    var task = discountsService.AddDiscount(order, discount.Id, sum);
                    _changingDiscountCallback(task);
                })); 
    }

    private async Task AddDiscount(Order order, Discount discount, IDiscountsService discountsService)
    {
        await discountsService.AddDiscount(order, discount.Id)
            .ConfigureAwait(false);
        // The service call has already finished, so a completed task is passed only to trigger the
        // refresh.
        _changingDiscountCallback(Task.CompletedTask);
    }

    public async Task Remove(Order order, OrderDiscount orderDiscount, IDiscountsService discountsService)
    {
        _logger.LogInformation("Remove {Discount}.", orderDiscount);
        await discountsService.RemoveDiscount(order, orderDiscount.DiscountId)
            .ConfigureAwait(false);
        _changingDiscountCallback(Task.CompletedTask);
    }
}
