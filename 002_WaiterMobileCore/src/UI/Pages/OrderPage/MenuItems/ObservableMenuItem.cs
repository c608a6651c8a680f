using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems;

/// <summary>
/// A tile of the menu panel: a group opens a level, a product goes into the order.
/// </summary>
public abstract class ObservableMenuItem : MvxNotifyPropertyChanged
{
    public abstract string Name { get; }

    public abstract Task OnClick(IOrderViewModel viewModel, IMvxNavigationService navigationService);
}
