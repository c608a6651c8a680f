using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.Pages.OrderPage.PageElements.Menu;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems.Groups;

/// <summary>
/// The first tile of the main tab: the combos the order may take, by category.
/// </summary>
public class ObservableMenuComboRootGroup(IReadOnlyList<ComboCategory> categories) : ObservableMenuItem
{
    public IReadOnlyList<ComboCategory> Categories { get; } = categories;

    public override string Name => Translate.Combos;

    /// <summary>
    /// Opens a level with the combos of every category.
    /// </summary>
    public override Task OnClick(IOrderViewModel viewModel, IMvxNavigationService navigationService)
    {
        var combos = Categories.SelectMany(x => x.Combos).Select(x => new ObservableMenuCombo(x)).ToList();
        viewModel.Menu.Level = new MenuLevel(combos, Name, viewModel.Menu.Level);
        return Task.CompletedTask;
    }
}
