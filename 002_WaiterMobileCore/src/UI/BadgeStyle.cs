/*
 * Two badge styles, Danger and Warning, numbered zero and one.
 */
namespace Waiter.Mobile.Core.UI
{
    public enum BadgeStyle
    {
        Danger = 0,
        Warning = 1
    }
}
