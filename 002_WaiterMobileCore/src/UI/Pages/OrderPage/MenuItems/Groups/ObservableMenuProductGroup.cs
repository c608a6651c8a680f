using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems.Groups;

/// <summary>
/// A group of the menu: its subgroups first, then its products sold in the table's section.
/// Coperto products are offered only while the restaurant charges coperto.
/// </summary>
public class ObservableMenuProductGroup(ProductGroup group, ILoginSession loginSession) : ObservableMenuItem
{
    public ProductGroup ProductGroup { get; } = group;

    public override string Name => ProductGroup.Name;

    public IEnumerable<ObservableMenuItem> GetMenuItems(Section section)
    {
        foreach (var subgroup in ProductGroup.Groups)
            yield return new ObservableMenuProductGroup(subgroup, loginSession);

        foreach (var product in ProductGroup.Products.Where(x => x.IncludedInSection(section)))
        {
            if (loginSession.Coperto.IsCoperto(product) && !loginSession.Coperto.Enabled)
                continue;
            yield return new ObservableMenuProduct(product, this);
        }
    }

    public override Task OnClick(IOrderViewModel viewModel, IMvxNavigationService navigationService)
    {
        viewModel.Menu.Level = new MenuLevel(GetMenuItems(viewModel.TableSection).ToList(), Name, viewModel.Menu.Level);
        return Task.CompletedTask;
    }
}
