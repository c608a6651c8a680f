/*
 * Shows the discounts and surcharges for the order received as the navigation parameter, with its
 * subtotal, total and the percentage between them. Initialize loads all discounts through
 * DoWithProgress, keeps those that can be applied by hand or are already on the order, wraps each
 * in an ObservableDiscount and sorts them by name. A permitted click hands the change to that row,
 * which reports back through ChangingDiscountCallback. The callback re-links every row to the
 * order's discounts and raises all properties so the totals refresh.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.Services;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.DiscountSumPage;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.DiscountsPage;

public class DiscountsViewModel : ViewModel<Order>, ITitleViewModel
{
    private readonly IDiscountsService _discountsService;
    private readonly ILoginSession _loginSession;
    private readonly IMenuService _menuService;
    private readonly ILogger<DiscountsViewModel> _logger;
    private IList<ObservableDiscount>? _observableDiscounts;
    private MvxAsyncCommand<ObservableDiscount>? _discountClickCommand;
    private bool _isNothingHereVisible;

    public DiscountsViewModel(
        IDiscountsService discountsService,
        ILoginSession loginSession,
        IMenuService menuService)
    {
        _discountsService = discountsService;
        _loginSession = loginSession;
        _menuService = menuService;
        _logger = LogHost.GetLogger<DiscountsViewModel>();
    }

    public Order Order => NavigationParameter;
    
    // Title
    public string Title => Translate.DiscountsAndSurcharges;
    
    // Subtotal
    public string SubtotalText => Translate.Subtotal;
    /// <summary>
    /// Subtotal and Total are recomputed from the order against the current menu on each read, so
    /// the view only sees new values when a property change is raised.
    /// </summary>
    public decimal Subtotal => Order.GetSubtotal(_menuService.Menu);

    // Surcharge
    public string DiscountOrSurchargeText
    {
        get {
            // The sign picks the label: zero or positive is worded as a discount, negative as a
            // surcharge, while the shown value is always the absolute percentage.
            var percentageDifference = TotalSubtotalPercentageDifference;
            var valueString = ConvertToPercentFormat(_loginSession, percentageDifference);
            return percentageDifference >= 0
                ? string.Format(Translate.DiscountValue, valueString)
                : string.Format(Translate.Surcharge, valueString);
        }
    }

    public decimal TotalSubtotalPercentageDifference 
    {
        get {
            var subtotal = Order.GetSubtotal(_menuService.Menu);
            // This is the fraction of the subtotal taken off. A subtotal of 100 with a total of 90
            // gives 1 - 0.9 = 0.10, and a total of 110 gives -0.10. A zero subtotal returns 0 to
            // avoid dividing by zero, which then reads as a discount.
            return subtotal == 0 ? 0 : 1 - Order.GetTotal(_menuService.Menu) / subtotal;
        }
    }
    
    private static string ConvertToPercentFormat(ILoginSession loginSession, decimal percentageDifference)
    {
        percentageDifference = Math.Abs(percentageDifference);
        // P2 scales by 100 and adds the percent sign as the session's region culture dictates, so
        // 0.10 is shown as 10.00 percent in that culture's layout.
        return percentageDifference.ToString("P2", loginSession.Configuration.Region.Culture);
    }
    
    // Total
    public string TotalText => Translate.Total;
    public decimal Total => Order.GetTotal(_menuService.Menu);
    
    // Nothing here yet:
    public string NothingHereYet => Translate.NothingHereYet;
    public string DiscountsWillShowUpHere => Translate.DiscountsAndSurchargesWillShowUpHere;
    
    public bool IsNothingHereVisible
    {
        get => _isNothingHereVisible;
        set => SetProperty(ref _isNothingHereVisible, value);
    }
    
    // List
    public IList<ObservableDiscount> ObservableDiscounts
    {
        // The list is created lazily, so bindings that read it before Initialize finishes get an
        // empty list instead of null.
        get => _observableDiscounts ??= new List<ObservableDiscount>();
        set
        {
            SetProperty(ref _observableDiscounts, value);
            RaisePropertyChanged("DiscountsSum");
        }
    }
    
    public MvxAsyncCommand<ObservableDiscount> DiscountClickCommand =>
        _discountClickCommand ??= new MvxAsyncCommand<ObservableDiscount>(OnDiscountClick);

    public async Task OnDiscountClick(ObservableDiscount discount)
    {
        try
        {
            _logger.LogInformation("Click on discount '{DiscountName}' {DiscountId}", discount.Name, discount.Id);
            
            if (_loginSession.UserHasPermission(UserPermission.UpdateDiscountApplication))
            {
                await discount
                    .OnClick(Order, _discountsService)
                    .ConfigureAwait(false);
            }
            else
            {
                await ShowNoPermissionAlert().ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            // Any failure from the service or from navigation is logged and shown as an alert
            // instead of escaping the command.
            _logger.LogError(ex, "An error has occured while changing a discount.");
            await Alert.Builder.FromException(ex).Show().ConfigureAwait(false);
        }
    }

    private static Task ShowNoPermissionAlert()
    {
        return Alert.Builder
            .SetTitle(Translate.AccessDenied)
            .SetMessage(Translate.YouDoNotHavePermissionToEditDiscountsForOrder)
            .AddOkButton()
            .Show();
    }

    public override async Task Initialize()
    {
        try
        {
            var discounts = await LoadAllDiscounts(_discountsService).ConfigureAwait(false);

            var observableDiscounts = GetObservableDiscounts(discounts, Order);

            ObservableDiscounts = observableDiscounts.OrderBy(x => x.Name).ToList();

            // The empty state is decided once here, because rows are later only updated in place
            // and never added or removed.
            IsNothingHereVisible = !ObservableDiscounts.Any();
            
            _logger.LogInformation("Initialized {Count} discounts.", ObservableDiscounts.Count);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An error has occured while initializing the page.");
            await Alert.Builder.FromException(ex).Show().ConfigureAwait(false);
        }
    }

    private Task<IReadOnlyList<Discount>> LoadAllDiscounts(IDiscountsService discountsService)
    {
        _logger.LogInformation("Loading discounts.");
        return DoWithProgress(discountsService.GetDiscounts());
    }

    public IReadOnlyList<ObservableDiscount> GetObservableDiscounts(IReadOnlyList<Discount> discounts, Order order)
    {
        return discounts
            .Where(discount => CanApply(discount) || OrderContainsDiscount(discount, order))
            .Select(discount => CreateObservableDiscount(NavigationService, order, discount))
            .ToList();
    }

    public static bool CanApply(Discount discount)
    {
        return discount.IsActive && discount.CanApplyManually;
    }

    public static bool OrderContainsDiscount(Discount discount, Order order)
    {
        return order.Discounts.Any(x => x.DiscountId == discount.Id);
    }

    private ObservableDiscount CreateObservableDiscount(
        IMvxNavigationService navigationService,
        Order order,
        Discount discount)
    {
        return new ObservableDiscount(discount, ChangingDiscountCallback, navigationService)
        {
            OrderDiscount = order.Discounts.FirstOrDefault(x => x.DiscountId == discount.Id)
        };
    }

    /// <summary>
    /// This method is async void because it is passed on as an Action&lt;Task&gt;, so exceptions
    /// are caught here where they can still be handled. The task is either already completed after
    /// a fixed add or a removal, or it is the still-running add of a flexible-sum discount, which
    /// DoWithProgress awaits.
    /// </summary>
    public async void ChangingDiscountCallback(Task changingDiscount)
    {
        try
        {
            await DoWithProgress(changingDiscount).ConfigureAwait(false);
            // Rows are matched by discount id against Order.Discounts as it stands after the
            // change. A discount no longer listed gets a null OrderDiscount and shows unchecked.
            UpdateObservableDiscounts(Order.Discounts);
            // Raising every property refreshes Subtotal, Total and the discount or surcharge text,
            // which are computed on read.
            await RaiseAllPropertiesChanged().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An error has occured while changing a discount.");
            await Alert.Builder.FromException(ex).Show().ConfigureAwait(false);
        }
    }

    private void UpdateObservableDiscounts(IReadOnlyList<OrderDiscount> orderDiscounts)
    {
        foreach (var discount in ObservableDiscounts)
        {
            discount.OrderDiscount = orderDiscounts.FirstOrDefault(x => x.DiscountId == discount.Id);
        }
    }

    public async void Close()
    {
        await NavigationService
            .Close(this)
            .ConfigureAwait(false);
    }
}
