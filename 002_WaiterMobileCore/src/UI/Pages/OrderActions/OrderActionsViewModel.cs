using MvvmCross.Commands;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderActions;

/// <summary>
/// The actions sheet of the order page. A tap closes the sheet, then runs the action.
/// </summary>
public class OrderActionsViewModel : ViewModel<IOrderViewModel>, IBottomSheetViewModel
{
    public IReadOnlyList<ActionItem> Actions { get; private set; } = [];

    public MvxAsyncCommand<ActionItem> ActionClickCommand => new(OnActionClick, x => x.Clickable);

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    public override void Prepare(IOrderViewModel parameter)
    {
        base.Prepare(parameter);
        // The placeholder keeps the payment's place; payment itself is the order page's button.
        Actions = [new DiscountsOrderAction(parameter, NavigationService), new PlaceHolderActionItem(parameter, NavigationService)];
    }

    private async Task OnActionClick(ActionItem action)
    {
        await NavigationService.Close(this).ConfigureAwait(false);
        await action.OnClick().ConfigureAwait(false);
    }
}
