/*
 * Prefills the sheet with the line's current amount and, on OK, checks the typed value before
 * handing it to the line's SaveAmount and closing.
 */
using System.Globalization;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages;

/// <summary>
/// The amount of an order line, typed by the waiter; a combo takes whole units only.
/// </summary>
public class OrderItemAmountViewModel : InputBottomSheetViewModel<IObservableItem>
{
    public override string Title => Translate.Amount;

    public override Task Initialize()
    {
        // G29 drops trailing zeros, so 2.500 shows as 2.5 and 3.000 as 3.
        Input = NavigationParameter.Amount.ToString("G29", CultureInfo.CurrentCulture);
        return base.Initialize();
    }

    public override Task OnOkClick()
    {
        var item = NavigationParameter;
        // Rejects unparsable text, zero or less, and for a combo any fraction: 1.5 fails for a
        // combo but passes for a product.
        IsInputErrorVisible = !decimal.TryParse(Input, NumberStyles.Number, CultureInfo.CurrentCulture, out var amount)
                              || amount <= 0
                              || item is ObservableOrderCombo && amount != decimal.Truncate(amount);
        if (IsInputErrorVisible)
            return Task.CompletedTask;

        // An unchanged amount closes without saving or tracking.
        if (amount != item.Amount)
        {
            AppAnalytics.TrackEvent(amount > item.Amount ? "item_amount_increased" : "item_amount_decreased");
            item.SaveAmount(amount);
        }

        return NavigationService.Close(this);
    }
}
