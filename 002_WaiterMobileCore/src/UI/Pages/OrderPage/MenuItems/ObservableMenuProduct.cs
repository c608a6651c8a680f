using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems.Groups;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems;

/// <summary>
/// A product of the menu; its group is the one it was found in.
/// </summary>
public class ObservableMenuProduct(Product product, ObservableMenuProductGroup group) : ObservableMenuItem
{
    public Product Product { get; } = product;

    public override string Name => Product.Name;

    public override Task OnClick(IOrderViewModel viewModel, IMvxNavigationService navigationService) =>
        viewModel.Menu.AddMenuItemToOrder(Product);
}
