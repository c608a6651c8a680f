/*
 * Kinds of action an ActionItem reports through its ActionType.
 */
namespace Waiter.Mobile.Core.UI.Pages.OrderActions
{
    public enum OrderActionType
    {
        Pay,
        Discounts
    }
}
