/*
 * A combo tile of the menu panel: a tap navigates to the combo page, passing the combo and the
 * order view model.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.Pages.ComboPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.ViewModels;
using Waiter.Shared.Domain.ComboAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.MenuItems;

/// <summary>
/// A combo of the menu: a tap opens it.
/// </summary>
public class ObservableMenuCombo(Combo combo) : ObservableMenuItem
{
    public Combo Combo { get; } = combo;

    public override string Name => Combo.Name;

    /// <summary>
    /// Unlike a group tile, it leaves the menu level unchanged.
    /// </summary>
    public override Task OnClick(IOrderViewModel viewModel, IMvxNavigationService navigationService) =>
        navigationService.Navigate<ComboViewModel, ComboViewModel.Parameter>(new(Combo, viewModel));
}
