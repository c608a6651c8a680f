using MvvmCross.Navigation;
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
    /// The combo page opens from here once it is part of the app.
    /// </summary>
    public override Task OnClick(IOrderViewModel viewModel, IMvxNavigationService navigationService) => Task.CompletedTask;
}
