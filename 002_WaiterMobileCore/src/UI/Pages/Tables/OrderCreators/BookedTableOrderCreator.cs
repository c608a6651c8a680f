/*
 * Wraps another order creator for a table that has a booking. An alert asks whether to open a
 * plain order, which goes to the wrapped creator, or to start the booking. Starting it sends the
 * booking id with the restaurant's active default order type to the plugin endpoint and opens the
 * page of the returned order. Cancelling the alert does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Mobile.Core.UI.Pages.TableReserved;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.Tables.OrderCreators;

/// <summary>
/// Asks whether to open a new order on the booked table or to start its booking, which the server
/// turns into an order of the restaurant's default type.
/// </summary>
public class BookedTableOrderCreator(
    Booking booking,
    IOrderCreator orderCreator,
    IPluginHttpContext pluginHttpContext,
    IRestaurantRepository restaurantRepository,
    IMvxNavigationService navigationService) : IOrderCreator
{
    public async Task CreateOrder(IReadOnlyList<Table> tables)
    {
        // Only the first table is named in the question, but the whole list goes to the wrapped
        // creator.
        switch (await Ask(tables[0]).ConfigureAwait(false))
        {
            case TableBookedChoice.CreateOrder:
                await orderCreator.CreateOrder(tables).ConfigureAwait(false);
                break;
            case TableBookedChoice.StartBooking:
                await StartBooking().ConfigureAwait(false);
                break;
        }
    }

    /// <summary>
    /// Positive maps to creating an order and negative to starting the booking. Any other choice,
    /// such as cancel, maps to null, which CreateOrder ignores.
    /// </summary>
    private static async Task<TableBookedChoice?> Ask(Table table) => await Alert.Builder
            .SetTitle(string.Format(Translate.TableIsBooked, table.Alias))
            .AddPositiveButton(Translate.CreateOrder)
            .AddNegativeButton(Translate.StartBooking)
            .AddCancelButton()
            .Show()
            .ConfigureAwait(false) switch
        {
            Alert.Choice.Positive => TableBookedChoice.CreateOrder,
            Alert.Choice.Negative => TableBookedChoice.StartBooking,
            _ => null
        };

    private async Task StartBooking()
    {
        var orderTypes = await restaurantRepository.GetOrderTypes().ConfigureAwait(false);
        // First throws if no order type is both active and default for the service type.
        var orderType = orderTypes.First(x => x.IsActive && x.IsDefaultForServiceType);
        var order = await pluginHttpContext.RunEndpoint(new ActivateReserveV2ApiEndpoint(booking.Id, orderType)).ConfigureAwait(false);
        // The event is tracked only after the endpoint has returned, so a failed start is not
        // counted.
        AppAnalytics.TrackEvent(AppAnalytics.Event.StartReserve);
        await navigationService.Navigate<InstanceTableOrderViewModel, Order>(order).ConfigureAwait(false);
    }
}
