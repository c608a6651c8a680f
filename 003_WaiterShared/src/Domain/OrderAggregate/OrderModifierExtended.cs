/*
 * Modifier built from a ModifierChild within a fixed group, whose cost charges only the units
 * above the child's free amount. The shorter constructor takes the child's default amount.
 */
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Shared.Domain.OrderAggregate;

public record OrderModifierExtended : OrderModifier
{
    public OrderModifierExtended(Guid id, ModifierChild modifier, int amount, Guid modifierGroupFixed) : base(
        id,
        modifier.Product,
        amount,
        modifier.IsAbsoluteAmount)
    {
        this.ModifierChild = modifier;
        this.ModifierGroupFixedId = modifierGroupFixed;
    }

    public OrderModifierExtended(Guid id, ModifierChild modifier, Guid modifierGroupFixed) : this(
        id,
        modifier,
        modifier.DefaultAmount,
        modifierGroupFixed)
    {
    }

    /// <summary>
    /// Example: Amount 5, FreeAmount 2 and Price 3 give 3 * 3 = 9; Amount 1 gives 0.
    /// </summary>
    public override decimal Cost => this.GetNotFreeAmount() * this.Price;

    public ModifierChild ModifierChild { get; }

    private decimal GetNotFreeAmount()
    {
        var amount = this.Amount - this.ModifierChild.FreeAmount;

        // Clamps at zero so that free units never make the cost negative.
        return amount <= 0
            ? decimal.Zero
            : amount;
    }
}
