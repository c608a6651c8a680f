/*
 * Products looks up each product id of the combo in the menu. Add builds an OrderCombo from them,
 * with one order product per id that carries its default modifiers and gets its course from the
 * order page. The sheet closes first, and only then is the combo wrapped by the order page and
 * added to its selected section. With no section selected, the combo is dropped. The order page is
 * reached only through the navigation parameter.
 */
using MvvmCross.Commands;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.Pages.OrderPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.ComboAggregate;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ComboPage;

/// <summary>
/// A combo with its products; adding it puts one combo line into the order page's selected
/// section, each product in the course a new product gets.
/// </summary>
public class ComboViewModel(IMenuService menuService) : ViewModel<ComboViewModel.Parameter>, IBottomSheetViewModel
{
    public record Parameter(Combo Combo, IOrderViewModel OrderViewModel);

    public string Title => NavigationParameter.Combo.Name;

    public decimal Price => NavigationParameter.Combo.Price;

    /// <summary>
    /// Recomputed on every read; First throws when an id is not in the menu.
    /// </summary>
    public IReadOnlyList<Product> Products => NavigationParameter.Combo.Products
        .Select(id => menuService.Menu.AllProducts.First(x => x.Id == id))
        .ToList();

    public MvxAsyncCommand AddCommand => new(Add);

    public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));

    private async Task Add()
    {
        var orderPage = NavigationParameter.OrderViewModel;
        var combo = new OrderCombo(Guid.NewGuid())
        {
            Amount = 1,
            Price = Price,
            Name = Title,
            SourceActionId = NavigationParameter.Combo.Id,
            Skeleton = Products.ToDictionary(x => x.Id, x =>
            {
                var product = OrderProductFactory.CreateWithDefaultModifiers(Guid.NewGuid(), x, menuService.Menu);
                orderPage.SetCourseForNewProduct(product);
                return product;
            })
        };
        await NavigationService.Close(this).ConfigureAwait(false);
        if (orderPage.SelectedSection == null)
            return;
        AppAnalytics.TrackEvent("item_added", "item_type", "combo");
        await orderPage.SelectedSection.AddItem(orderPage.CreateItem(combo)).ConfigureAwait(false);
    }
}
