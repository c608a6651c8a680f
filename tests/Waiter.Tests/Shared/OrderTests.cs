/*
 * Tests of the Order aggregate: the guests count floor, a stable Id, the alias for each order
 * kind, JSON round trips that keep each order subtype and its items, the check for marked products
 * still lacking a code, and guest equality. Orders are built with object initializers and
 * GuestWith, which wraps the given items in a guest with a fresh id.
 */
using System.Text.Json;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.Users;

namespace Waiter.Tests.Shared;

public class OrderTests
{
    static Guest GuestWith(params OrderItem[] items) => new(Guid.NewGuid(), "Guest", [.. items]);

    [Fact]
    public void Estimated_guests_count_never_falls_below_the_guests()
    {
        // Three guests raise an estimate of 1 to 3, while a larger estimate is kept as set.
        var order = new Order { Guests = { GuestWith(), GuestWith(), GuestWith() }, EstimatedGuestsCount = 1 };
        Assert.Equal(3, order.EstimatedGuestsCount);

        order.EstimatedGuestsCount = 5;
        Assert.Equal(5, order.EstimatedGuestsCount);
    }

    [Fact]
    public void Id_is_made_once()
    {
        var order = new Order();
        // Reading Id twice gives the same value, so it is not regenerated on each access.
        Assert.Equal(order.Id, order.Id);
    }

    [Fact]
    public void Alias_names_the_tables_or_the_number()
    {
        // Table orders join their table names, fast food and delivery orders use their number, and
        // a tab uses its name and ignores its number.
        Assert.Equal("Table 1, 2", new Order { Tables = [new Table(Guid.NewGuid(), "1"), new Table(Guid.NewGuid(), "2")] }.Alias);
        Assert.Equal("Order 7", new FastFoodOrder { Number = 7 }.Alias);
        Assert.Equal("Order 8", new DeliveryOrder("Ann", "+7900") { Number = 8 }.Alias);
        Assert.Equal("Bar", new Tab("Bar") { Number = 9 }.Alias);
    }

    [Fact]
    public void Orders_of_each_type_keep_their_type_and_items_through_json()
    {
        // An empty marking code and an absolute modifier carry those fields through serialization.
        var product = new OrderProduct(Guid.NewGuid(), new Product { Id = Guid.NewGuid(), Name = "Soup", Price = 5 }) { Amount = 2, Comment = "hot", MarkingCode = "" };
        product.Modifiers.Add(new OrderModifier(Guid.NewGuid(), new Product { Price = 1 }, 1, true));
        Order[] orders =
        [
            new Order { Number = 1, User = new User(Guid.NewGuid(), "Ann"), Tables = [new Table(Guid.NewGuid(), "4")] },
            new FastFoodOrder { Number = 2 },
            new DeliveryOrder("Ann", "+7900") { Number = 3 },
            new Tab("Bar") { Number = 4 }
        ];

        foreach (var order in orders)
        {
            order.Guests.Add(GuestWith(product, new OrderCombo(Guid.NewGuid()) { Price = 3, Amount = 1 },
                new OrderCoperto(Guid.NewGuid(), new Product { Price = 2 }), new OrderService(Guid.NewGuid(), new Product { Price = 4 })));
            // order is typed as Order, so the type discriminator must bring back the subtype on
            // deserialization.
            var json = JsonSerializer.Serialize(order);
            var read = JsonSerializer.Deserialize<Order>(json)!;

            Assert.Equal(order.GetType(), read.GetType());
            Assert.Equal(order.Id, read.Id);
            Assert.Equal(order.Alias, read.Alias);
            // The obsolete Products and Combos setters move products and combos to the end.
            Assert.Equal([typeof(OrderCoperto), typeof(OrderService), typeof(OrderProduct), typeof(OrderCombo)], read.Guests[0].Items.Select(x => x.GetType()));
            Assert.Equal(order.GetTotal(new Menu()), read.GetTotal(new Menu()));
            // After the reordering the product is third, and its modifier keeps IsAbsoluteAmount,
            // which is written as AmountIndependentOfParentAmount.
            Assert.True(((OrderProduct)read.Guests[0].Items[2]).Modifiers[0].IsAbsoluteAmount);
        }
        // A delivery order is written with delivery under $type.
        Assert.Contains("\"$type\":\"delivery\"", JsonSerializer.Serialize<Order>(orders[2]));
        Assert.Contains("\"AmountIndependentOfParentAmount\":true", JsonSerializer.Serialize<Order>(orders[0]));
    }

    [Fact]
    public void Unscanned_marking_items_are_live_marked_products_without_a_code()
    {
        var marked = new Product { Id = Guid.NewGuid(), IsMarked = true };
        OrderProduct Marked(string? code, bool deleted = false) => new(Guid.NewGuid(), marked) { MarkingCode = code!, Deleted = deleted };

        // Empty and null codes both count as unscanned. Deleted lines, lines with a code and
        // unmarked products do not.
        Assert.True(new Order { Guests = { GuestWith(Marked("")) } }.HasUnscannedMarkingItems());
        Assert.True(new Order { Guests = { GuestWith(Marked(null)) } }.HasUnscannedMarkingItems());
        Assert.False(new Order { Guests = { GuestWith(Marked("", deleted: true)) } }.HasUnscannedMarkingItems());
        Assert.False(new Order { Guests = { GuestWith(Marked("0104601234567890")) } }.HasUnscannedMarkingItems());
        Assert.False(new Order { Guests = { GuestWith(new OrderProduct(Guid.NewGuid(), new Product())) } }.HasUnscannedMarkingItems());
    }

    [Fact]
    public void Guests_are_equal_by_id_and_list_products_and_coperto()
    {
        var id = Guid.NewGuid();
        var coperto = new OrderCoperto(Guid.NewGuid(), new Product());
        var guest = new Guest(id, "A", [coperto]);

        // Guests with the same id are equal despite different names, and Coperto lists only the
        // coperto items.
        Assert.Equal(guest, new Guest(id, "B", []));
        Assert.Equal([coperto], guest.Coperto);
    }
}
