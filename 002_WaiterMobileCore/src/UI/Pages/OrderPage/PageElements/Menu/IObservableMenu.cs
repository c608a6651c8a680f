/*
 * Menu panel of the order page. It tracks the current level and tab, the tab list, a combo root
 * group and visibility, with commands to open an item, step back a level, switch tab or go home.
 * Show, Collapse and HapticFeedback are settable callbacks. Products can also be added directly or
 * by barcode, and the out-of-stock view is opened asynchronously.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems.Groups;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu
{
    public interface IObservableMenu : IMvxNotifyPropertyChanged
    {
        bool AreTabsVisible { get; }
        MenuLevel Level { get; set; }
        MenuTab Tab { get; set; }
        IReadOnlyList<MenuTab> Tabs { get; set; }
        ObservableMenuComboRootGroup ComboRoot { get; set; }
        MvxAsyncCommand<ObservableMenuItem> ItemClickCommand { get; }
        MvxCommand PreviousLevelCommand { get; }
        MvxCommand<MenuTab> SwitchTabCommand { get; }
        MvxCommand HomeCommand { get; }
        Action Show { get; set; }
        Action Collapse { get; set; }
        bool IsVisible { get; set; }
        Action HapticFeedback { get; set; }
        void EnsureOpen();
        void AddItemToOrderByBarcode(string barcode);
        void GoToPreviousLevel();
        void GoHome();
        void UpdateTabs();
        Task AddMenuItemToOrder(Product product);
        Task ShowProductInOutOfStockList();
    }
}
