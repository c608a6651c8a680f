/*
 * Tests of order and line subtotals priced against a Menu that supplies modifier rules, free
 * amounts and sizes. Lines use a fixed dish, cheese and box, and each test builds the menu it
 * prices against. An empty Menu leaves only the prices stored on the products and lines. The
 * expected totals show how per-unit, absolute, free and group-free modifiers combine with the line
 * amount.
 */
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Tests.Shared;

public class OrderPricingTests
{
    static readonly Product Dish = new() { Id = Guid.NewGuid(), Name = "Soup", Price = 100 };
    static readonly Product Cheese = new() { Id = Guid.NewGuid(), Name = "Cheese", Price = 20 };
    static readonly Product Box = new() { Id = Guid.NewGuid(), Name = "Box", Price = 10 };

    /// <summary>
    /// Amount defaults to 1.
    /// </summary>
    static OrderProduct Line(Product product, decimal amount = 1) => new(Guid.NewGuid(), product) { Amount = amount };

    /// <summary>
    /// The group defaults to Guid.Empty, the id a simple modifier carries. The fourth argument is
    /// the absolute-amount flag.
    /// </summary>
    static OrderModifier Modifier(Product product, int amount, Guid group = default) =>
        new(Guid.NewGuid(), product, amount, false) { ModifierGroupFixedId = group };

    [Fact]
    public void Order_total_adds_stored_discounts_to_the_guests_subtotal()
    {
        var order = new Order
        {
            Guests = { new Guest(Guid.NewGuid(), "1", [Line(Dish with { Price = 60 })]), new Guest(Guid.NewGuid(), "2", [Line(Dish with { Price = 40 })]) },
            Discounts = { new OrderDiscount(-10, Guid.NewGuid()) }
        };

        // The subtotal is 60 + 40 = 100, and the -10 discount brings the total to 90.
        Assert.Equal(100, order.GetSubtotal(new Menu()));
        Assert.Equal(90, order.GetTotal(new Menu()));
    }

    [Fact]
    public void Product_line_charges_modifiers_per_unit_and_absolute_ones_once()
    {
        var menu = new Menu
        {
            SimpleModifiers =
            {
                [Dish.Id] = [new ModifierChild(Cheese), new ModifierChild(Box) { IsAbsoluteAmount = true }]
            }
        };
        var line = Line(Dish, 2);
        // Cheese is charged per dish, so for both of the 2 dishes. The absolute box is charged
        // only once.
        line.Modifiers = [Modifier(Cheese, 1), Modifier(Box, 1)];

        // (100 + 20 + 10 - 10) * 2 + 10
        Assert.Equal(250, line.GetSubtotal(menu));

        // Modifiers no longer in the menu are charged at their own prices, in the same way.
        line.Modifiers = [Modifier(Cheese, 1), new OrderModifier(Guid.NewGuid(), Box, 1, true)];
        // With an empty menu the absolute flag comes from the modifier itself, set true for the
        // box.
        Assert.Equal(250, line.GetSubtotal(new Menu()));
    }

    [Fact]
    public void Simple_modifier_charges_only_units_above_its_free_amount()
    {
        var menu = new Menu { SimpleModifiers = { [Dish.Id] = [new ModifierChild(Cheese) { FreeAmount = 1 }] } };
        var line = Line(Dish);
        line.Modifiers = [Modifier(Cheese, 3)];

        // Three cheeses with one free give 100 + 2 × 20 = 140.
        Assert.Equal(140, line.GetSubtotal(menu));
    }

    [Fact]
    public void Group_free_units_go_to_the_most_expensive_modifiers_first()
    {
        var group = Guid.NewGuid();
        var sauce = new Product { Id = Guid.NewGuid(), Price = 50 };
        var herbs = new Product { Id = Guid.NewGuid(), Price = 30 };
        var menu = new Menu
        {
            GroupModifiers = { [Dish.Id] = [new ModifierGroupChild(group, [new ModifierChild(herbs), new ModifierChild(sauce)]) { FreeAmount = 2 }] }
        };
        var line = Line(Dish);
        line.Modifiers = [Modifier(herbs, 2, group), Modifier(sauce, 1, group)];

        // The 2 free units go first to the sauce at 50 and then to one herbs at 30. That leaves
        // one herbs charged: 100 + 30 = 130.
        Assert.Equal(130, line.GetSubtotal(menu));

        // An absolute-amount sauce the free units cover costs nothing; the herbs are charged per unit.
        var absoluteMenu = new Menu
        {
            GroupModifiers = { [Dish.Id] = [new ModifierGroupChild(group, [new ModifierChild(herbs), new ModifierChild(sauce) { IsAbsoluteAmount = true }]) { FreeAmount = 2 }] }
        };
        var two = Line(Dish, 2);
        two.Modifiers = [Modifier(herbs, 2, group), Modifier(sauce, 1, group)];
        // This works out as (100 + 30) × 2 = 260, with the free units covering the sauce.
        Assert.Equal(260, two.GetSubtotal(absoluteMenu));
    }

    [Fact]
    public void Group_modifier_takes_the_price_of_the_lines_size()
    {
        var group = Guid.NewGuid();
        var large = new ProductSize(Guid.NewGuid(), 150);
        var menu = new Menu
        {
            GroupModifiers = { [Dish.Id] = [new ModifierGroupChild(group, [new ModifierChild(Cheese)])] },
            Sizes = { [Cheese.Id] = [new ProductSize(large.Id, 35)] }
        };
        var line = Line(Dish);
        line.Size = large;
        line.Modifiers = [Modifier(Cheese, 1, group)];

        // The large size prices the dish at 150 and the cheese for that size id at 35: 150 + 35 =
        // 185.
        Assert.Equal(185, line.GetSubtotal(menu));
    }

    [Fact]
    public void Base_price_is_open_price_then_size_then_menu_price_then_stored_price()
    {
        var menu = new Menu();
        var openDish = Dish with { CanSetOpenPrice = true };

        Assert.Equal(70, (Line(openDish) with { OpenPrice = 70 }).GetSubtotal(menu));
        // OpenPrice is ignored when the product cannot take an open price.
        Assert.Equal(100, (Line(Dish) with { OpenPrice = 70 }).GetSubtotal(menu));
        Assert.Equal(150, (Line(Dish) with { Size = new ProductSize(Guid.NewGuid(), 150) }).GetSubtotal(menu));
        // A size priced 0 falls back to the product's 100.
        Assert.Equal(100, (Line(Dish) with { Size = new ProductSize(Guid.NewGuid(), 0) }).GetSubtotal(menu));
        // With ResultSum set, the stored PriceDto of 80 is used instead of the product's 100.
        Assert.Equal(80, (Line(Dish) with { ResultSum = 1, PriceDto = 80 }).GetSubtotal(menu));
        // A deleted line costs nothing.
        Assert.Equal(0, (Line(Dish) with { Deleted = true }).GetSubtotal(menu));
    }

    [Fact]
    public void Combo_coperto_and_service_prices()
    {
        var menu = new Menu();
        var combo = new OrderCombo(Guid.NewGuid()) { Price = 250, Amount = 2, Skeleton = { [Dish.Id] = Line(Dish) } };
        var coperto = new OrderCoperto(Guid.NewGuid(), new Product { Price = 3 }) { Amount = 4 };

        // A combo costs its price times its amount, 250 × 2. Coperto with an amount of 4 still
        // costs its unit price of 3.
        Assert.Equal(500, combo.GetSubtotal(menu));
        Assert.Equal(3, coperto.GetSubtotal(menu));
        // A service costs its product's price.
        Assert.Equal(10, new OrderService(Guid.NewGuid(), Box).GetSubtotal(menu));

        // Deleting one skeleton line brings the whole combo to 0.
        combo.Skeleton[Dish.Id].Deleted = true;
        coperto.Deleted = true;
        Assert.Equal(0, combo.GetSubtotal(menu));
        Assert.Equal(0, coperto.GetSubtotal(menu));
    }

    [Fact]
    public void Extended_modifier_cost_is_never_negative()
    {
        var child = new ModifierChild(Cheese with { Price = 1.5m }) { FreeAmount = 2 };

        // Five units with two free at 1.5 give 3 × 1.5 = 4.5. One unit, below the free amount,
        // gives 0 rather than -1.5.
        Assert.Equal(4.5m, new OrderModifierExtended(Guid.NewGuid(), child, 5, Guid.Empty).Cost);
        Assert.Equal(0, new OrderModifierExtended(Guid.NewGuid(), child, 1, Guid.Empty).Cost);
    }
}
