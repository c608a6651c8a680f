/*
 * An order line for a combo: most values are read from the combo's skeleton products, the first
 * product standing for the whole for course, status and print time; Update swaps in a fresh combo
 * and refreshes every binding.
 */
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;

/// <summary>
/// A combo of the order: its products (the skeleton) are cooked and printed as one line.
/// </summary>
public abstract class ObservableOrderCombo(IOrderViewModel viewModel, OrderCombo orderCombo)
    : ObservableOrderItem(viewModel)
{
    public OrderCombo OrderCombo { get; private set; } = orderCombo;

    protected override OrderItem Item => OrderCombo;

    private IEnumerable<OrderProduct> Products => OrderCombo.Skeleton.Values;

    /// <summary>
    /// With an empty skeleton the course is the first one.
    /// </summary>
    protected override CourseNumber CourseNumber => Products.FirstOrDefault()?.Course ?? CourseNumber.First;

    /// <summary>
    /// One deleted product marks the whole combo deleted.
    /// </summary>
    public override bool Deleted => Products.Any(x => x.Deleted);

    public override string Name => OrderCombo.Name ?? string.Empty;

    public override decimal Amount => OrderCombo.Amount;

    public override OrderItemStatusInternal Status
    {
        // With an empty skeleton the status reads as New.
        get => Products.FirstOrDefault()?.Status ?? OrderItemStatusInternal.New;
        set
        {
            // Setting a status writes it to every product so they stay in step.
            foreach (var product in Products)
                product.Status = value;
        }
    }

    public override DateTime? PrintTime => Products.FirstOrDefault()?.PrintTime;

    public override string Comment => string.Empty;

    /// <summary>
    /// Lists the products' names in skeleton order; a non-empty list shows the under-price view.
    /// </summary>
    public override string Modifiers => string.Join(", ", Products.Select(x => x.Product.Name));

    public void Update(OrderCombo orderCombo)
    {
        OrderCombo = orderCombo;
        RaiseAllPropertiesChanged();
    }

    protected abstract ObservableOrderCombo Copy();

    public override async Task Repeat()
    {
        AppAnalytics.TrackEvent("item_repeated");
        await ViewModel.SectionWithDish(this).AddItem(Copy()).ConfigureAwait(false);
    }

    public override void SaveAmount(decimal amount)
    {
        // The cast drops any fraction, so 2.7 becomes 2; the amount sheet already rejects
        // fractions for combos.
        OrderCombo.Amount = (int)amount;
        ViewModel.OrderService.SaveOrderComboAmount(ViewModel.Order, Id, OrderCombo.Amount);
        RaiseItemAndSectionChanged();
    }
}
