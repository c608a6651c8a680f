/*
 * Byte-sized origin of a newly added item: the menu or search.
 */
namespace Waiter.Mobile.Core.UI.Pages.OrderPage
{
    public enum NewItemSource : byte
    {
        Menu = 0,
        Search = 1
    }
}
