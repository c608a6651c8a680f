/*
 * Which action a row of the quick order actions sheet stands for.
 */
namespace Waiter.Mobile.Core.UI.Pages.QuickOrderActions;

public enum QuickOrderActionType
{
    ChangeWaiter,
    DeleteOrder
}
