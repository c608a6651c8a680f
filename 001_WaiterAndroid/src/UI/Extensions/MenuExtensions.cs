/*
 * Fluent helpers for Android menus that change items by ID and return the menu; a lookup that
 * misses throws rather than doing nothing.
 */
using System;
using AndroidX.AppCompat.View.Menu;
using Android.Views;

namespace WaiterAndroid.UI.Extensions
{
    public static class MenuExtensions
    {
        public static IMenu SetItemTitle(this IMenu menu, int itemId, string title)
        {
            FindItem(menu, itemId).SetTitle(title);
            return menu;
        }

        public static IMenu SetItemVisible(this IMenu menu, int itemId, bool visible)
        {
            FindItem(menu, itemId).SetVisible(visible);
            return menu;
        }

        private static IMenuItem FindItem(IMenu menu, int itemId)
        {
            // Throws when the ID is absent, so a missing item shows up at once rather than as a
            // null reference later.
            return menu.FindItem(itemId) ?? throw new Exception($"Menu item for ID {itemId} not found.");
        }

        public static IMenu TrySetOptionalIconsVisible(this IMenu menu)
        {
            (menu as MenuBuilder)?.SetOptionalIconsVisible(true);
            return menu;
        }
    }
}
