using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.Pages.Tables.OrderCreators;

/// <summary>
/// Opens another order beside the one already on the table.
/// </summary>
public class AdditionalOrderCreator(IMvxNavigationService navigationService) : IOrderCreator
{
    public Task CreateOrder(IReadOnlyList<Table> tables) => navigationService.Navigate<AdditionalOrderViewModel, Table>(tables[0]);
}
