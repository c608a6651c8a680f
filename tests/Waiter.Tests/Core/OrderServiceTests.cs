/*
 * Drives the order service directly against the in-process server to check its queue of pending
 * changes. NewOrder signs in, creates a one-guest order on a table, and builds a new Tomato soup
 * line from the loaded menu without sending it. Renames, added guests, products and coperto lines
 * are queued by their calls and sent when Save is awaited, and the tests check what the server
 * holds afterwards.
 */
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.UI.Pages.Begin;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO.OrderCreation;

namespace Waiter.Tests.Core;

public class OrderServiceTests
{
    static readonly Guid FreeTable = Guid.Parse("21000000-0000-4000-8000-000000000005");

    static async Task<(IOrderService, Order, OrderProduct)> NewOrder(AppHarness app)
    {
        await app.Resolve<IBeginViewModelService>().ConnectToTerminal(app.ServerQr);
        await app.Resolve<ILoginViewModelService>().Login("1234");
        var service = app.Resolve<IOrderService>();
        var order = await service.CreateOrder(new OrderDto([FreeTable], [new GuestDto("1", [])], null, 1));
        var soup = app.Resolve<IMenuService>().Menu.AllProducts.First(x => x.Name == "Tomato soup");
        // A fresh id lets the tests find this exact line on the server.
        return (service, order, new OrderProduct(Guid.NewGuid(), soup));
    }

    [Fact]
    public async Task A_failed_change_stops_the_queue_and_the_next_save_saves_it_and_the_rest()
    {
        await using var app = await AppHarness.Start();
        var (service, order, soup) = await NewOrder(app);
        var guest = new Guest(Guid.NewGuid(), "2", []);

        // The guest is not on the server yet, so the rename fails and the product after it waits.
        service.RenameOrderGuest(order, guest.Id, "Anna");
        service.AddProduct(order.Id, order.Guests[0], soup);
        // Save rethrows the failed request's HttpRequestException, and the product queued behind
        // the rename is not sent: the server's first guest still has no items.
        await Assert.ThrowsAsync<HttpRequestException>(service.Save);
        Assert.Empty(app.Server.State.Orders.Single(x => x.Id == order.Id).Guests[0].Items);

        // Another device adds the guest.
        lock (app.Server.State.Gate)
            app.Server.State.Orders.Single(x => x.Id == order.Id).Guests.Add(guest);
        // The second Save sends the rename that failed before and then the product, in queue
        // order.
        await service.Save();

        var saved = await service.GetOrder(order.Id);
        // The added guest comes second on the server, after the order's own guest.
        Assert.Equal("Anna", saved.Guests[1].Name);
        Assert.Equal(soup.Id, Assert.Single(saved.Guests[0].Items).Id);
    }

    [Fact]
    public async Task A_queued_guest_is_sent_as_it_was_when_queued_and_its_later_coperto_on_its_own()
    {
        await using var app = await AppHarness.Start();
        var (service, order, soup) = await NewOrder(app);
        var guest = new Guest(Guid.NewGuid(), "2", []);
        var coperto = new OrderCoperto(Guid.NewGuid(), soup.Product);

        // The soup keeps the queue busy, so the guest is still queued when its coperto comes.
        service.AddProduct(order.Id, order.Guests[0], soup);
        service.AddGuest(order, guest);
        // The coperto is queued while its guest is still pending; the server's second guest must
        // end up with exactly that one coperto line.
        service.AddOrderCoperto(order.Id, guest, coperto);
        await service.Save();

        Assert.Equal(coperto.Id, Assert.Single((await service.GetOrder(order.Id)).Guests[1].Items).Id);
    }
}
