using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.Pages.Tables.OrderCreators;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.Tables;

/// <summary>
/// The halls of the restaurant with their tables, each hall's header followed by its tables; a tap
/// on a table opens an order on it.
/// </summary>
public class TablesViewModel(
    ILoginSession loginSession,
    IPluginHttpContext pluginHttpContext,
    IRestaurantRepository restaurantRepository,
    IMvxNavigationService navigationService) : MvxNotifyPropertyChanged, ITablesViewModel
{
    private IReadOnlyList<MvxNotifyPropertyChanged> _collection = [];

    public IReadOnlyList<ObservableSection> Sections { get; private set; } = [];

    public IReadOnlyList<ObservableTable> Tables { get; private set; } = [];

    public IReadOnlyList<MvxNotifyPropertyChanged> Collection
    {
        get => _collection;
        set => SetProperty(ref _collection, value);
    }

    public MvxAsyncCommand<ObservableTable> TableClickCommand =>
        new TryCatchMvxAsyncCommand<ObservableTable>(x => GetOrderCreator(x).CreateOrder([x.Table]));

    /// <summary>
    /// The given halls, with the given open orders and the server's bookings on their tables.
    /// </summary>
    public async Task Refresh(IReadOnlyList<Order> orders, IReadOnlyList<Section> sections)
    {
        var bookings = await pluginHttpContext.RunEndpoint(new GetBookingsEndpoint()).ConfigureAwait(false);
        Sections = sections.Select(x => new ObservableSection(x)).ToList();
        Tables = Sections.SelectMany(section => section.Section.Tables.Select(table => new ObservableTable(table, section.Section,
                orders.Where(x => x.Tables?.Any(t => t.Id == table.Id) == true).ToList(),
                bookings.FirstOrDefault(x => x.TableId == table.Id))))
            .ToList();
        Collection = Sections
            .SelectMany(section => Tables.Where(x => x.Section == section.Section).Prepend<MvxNotifyPropertyChanged>(section))
            .ToList();
    }

    /// <summary>
    /// A table with an order gets another one; a booked table asks first; coperto, when on, is counted first.
    /// </summary>
    private IOrderCreator GetOrderCreator(ObservableTable table) => table switch
    {
        { Orders.Count: > 0 } => new AdditionalOrderCreator(navigationService),
        { Booking: { } booking } => new BookedTableOrderCreator(booking, NewOrderCreator, pluginHttpContext, restaurantRepository, navigationService),
        _ => NewOrderCreator
    };

    private IOrderCreator NewOrderCreator => loginSession.Coperto.Enabled
        ? new CopertoOrderCreator(navigationService, loginSession)
        : new NewOrderCreator(navigationService);
}
