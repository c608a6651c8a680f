/*
 * Shows a bottom sheet titled with the discount's name that reads a discount sum as text, closes
 * with that sum as the result when it is a positive whole number, and otherwise shows the input
 * error.
 */
using Waiter.Shared.Domain;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Mobile.Core.UI.Extensions;

namespace Waiter.Mobile.Core.UI.Pages.DiscountSumPage;

public class DiscountSumViewModel : InputBottomSheetViewModel<DiscountSumViewModel.Parameter, decimal>
{
    private readonly RestaurantConfiguration _configuration;

    public DiscountSumViewModel(RestaurantConfiguration configuration)
    {
        _configuration = configuration;
    }

    public override string Title => NavigationParameter.Discount.Name;

    /// <summary>
    /// The hint is zero formatted in the restaurant region's currency.
    /// </summary>
    public string Placeholder => _configuration.Region.ConvertToCurrency(decimal.Zero);

    public override Task OnOkClick()
    {
        // int.TryParse rejects fractions such as "12.5", and the check rejects zero and negatives,
        // so only whole sums from 1 up pass; the int becomes the decimal result.
        if (int.TryParse(Input, out var value) && value > 0) return NavigationService.CloseWithResult(this, value);

        IsInputErrorVisible = true;
        return Task.CompletedTask;
    }

    public record Parameter(Discount Discount, Action<decimal> Callback): ViewModelResultParameter<decimal>(Callback);
}
