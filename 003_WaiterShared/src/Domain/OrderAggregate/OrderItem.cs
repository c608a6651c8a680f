/*
 * Base type for every order line. System.Text.Json writes a type discriminator, so product, combo,
 * service and coperto lines deserialize back as their own record types.
 */
using System.Text.Json.Serialization;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Shared.Domain.OrderAggregate;

[JsonPolymorphic]
[JsonDerivedType(typeof(OrderProduct), "product")]
[JsonDerivedType(typeof(OrderCombo), "combo")]
[JsonDerivedType(typeof(OrderService), "service")]
[JsonDerivedType(typeof(OrderCoperto), "coperto")]
public abstract record OrderItem(Guid Id)
{
    /// <summary>
    /// Each line type computes its own subtotal from the menu passed in.
    /// </summary>
    public abstract decimal GetSubtotal(Menu menu);
}
