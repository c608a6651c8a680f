using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.UI.Pages.NewCopertoOrderPage;
using Waiter.Shared.Domain;
using Waiter.Shared.Network.DTO.OrderCreation;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.Tables.OrderCreators;

/// <summary>
/// Asks the coperto count of the tables' hall first; the new order gets a guest for each coperto.
/// </summary>
public class CopertoOrderCreator(IMvxNavigationService navigationService, ILoginSession loginSession)
    : NewOrderCreator(navigationService)
{
    public override Task CreateOrder(IReadOnlyList<Table> tables)
    {
        var section = loginSession.Sections.First(x => x.Tables.Any(t => t.Id == tables[0].Id));
        var tableName = string.Format(Translate.TableWithNumber, string.Join(", ", tables.Select(x => x.Alias)));
        return NavigationService.Navigate<NewCopertoOrderViewModel, NewCopertoOrderViewModel.Parameter>(
            new NewCopertoOrderViewModel.Parameter(section.Id, tableName, coperto => Open(tables, GetGuests(coperto))));
    }

    /// <summary>
    /// 2 of the first coperto and 1 of the second give guests 1 and 2 with the first and guest 3 with the second.
    /// </summary>
    private static List<GuestDto> GetGuests(IReadOnlyList<(Guid copertoId, int amount)> coperto) => coperto
        .SelectMany(x => Enumerable.Repeat(x.copertoId, x.amount))
        .Select((id, i) => new GuestDto($"{Translate.guest} {i + 1}", [id]))
        .ToList();
}
