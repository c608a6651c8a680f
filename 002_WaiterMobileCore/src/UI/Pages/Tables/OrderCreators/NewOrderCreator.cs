using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Network.DTO.OrderCreation;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.Tables.OrderCreators;

/// <summary>
/// Opens a new order on the tables with one guest.
/// </summary>
public class NewOrderCreator(IMvxNavigationService navigationService) : IOrderCreator
{
    protected IMvxNavigationService NavigationService { get; } = navigationService;

    public virtual Task CreateOrder(IReadOnlyList<Table> tables) => Open(tables, [new GuestDto($"{Translate.guest} 1", [])]);

    /// <summary>
    /// The order page creates the order; the guests' count is its estimated guests count.
    /// </summary>
    protected Task Open(IReadOnlyList<Table> tables, IReadOnlyList<GuestDto> guests)
    {
        AppAnalytics.TrackEvent(AppAnalytics.Event.CreateOrder);
        return NavigationService.Navigate<NewOrderViewModel, OrderDto>(
            new OrderDto(tables.Select(x => x.Id).ToList(), guests, null, guests.Count));
    }
}
