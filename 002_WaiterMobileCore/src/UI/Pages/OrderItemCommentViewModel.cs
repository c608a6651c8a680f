/*
 * Prefills the sheet with the line's comment and, on OK, saves the trimmed text only when it
 * differs from the stored one, then closes.
 */
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages;

/// <summary>
/// The comment of an order line for the kitchen; an empty comment deletes it.
/// </summary>
public class OrderItemCommentViewModel : InputBottomSheetViewModel<IObservableItem>
{
    public override string Title => Translate.Comment;

    public override Task Initialize()
    {
        Input = NavigationParameter.Comment ?? string.Empty;
        return base.Initialize();
    }

    public override Task OnOkClick()
    {
        var comment = Input.Trim();
        // A comment of only spaces trims to empty, and a null stored comment counts as empty, so
        // clearing an absent comment saves nothing.
        if (comment != (NavigationParameter.Comment ?? string.Empty))
        {
            AppAnalytics.TrackEvent("item_commented");
            NavigationParameter.SaveComment(comment);
        }

        return NavigationService.Close(this);
    }
}
