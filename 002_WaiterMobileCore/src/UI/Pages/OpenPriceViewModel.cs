using System.Globalization;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages;

/// <summary>
/// The price of a product whose price is set when it is ordered.
/// </summary>
public class OpenPriceViewModel : InputBottomSheetViewModel<ObservableOrderProduct>
{
    public override string Title => Translate.Price;

    public override Task OnOkClick()
    {
        IsInputErrorVisible = !decimal.TryParse(Input, NumberStyles.Number, CultureInfo.CurrentCulture, out var price) || price < 0;
        if (IsInputErrorVisible)
            return Task.CompletedTask;

        NavigationParameter.SetOpenPrice(price);
        return NavigationService.Close(this);
    }
}
