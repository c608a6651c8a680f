/*
 * Modifier attached to an order line, holding its product, a price copied from that product, an
 * amount and a deletion flag. A modifier counts as single when it has no fixed group id.
 */
using System.Text.Json.Serialization;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Shared.Domain.OrderAggregate;

public record OrderModifier
{
    public Guid Id { get; init; }

    public virtual decimal Cost { get; init; }

    public decimal Price { get; init; }

    public Product Product { get; init; }

    public bool Deleted { get; set; }

    public int Amount { get; set; }

    /// <summary>
    /// Stored in JSON under the name AmountIndependentOfParentAmount rather than the property name.
    /// </summary>
    [JsonPropertyName("AmountIndependentOfParentAmount")]
    public bool IsAbsoluteAmount { get; init; }

    public Guid ModifierGroupFixedId { get; init; }

    /// <summary>
    /// Derived from ModifierGroupFixedId, so it is left out of JSON.
    /// </summary>
    [JsonIgnore]
    public bool IsSingle => this.ModifierGroupFixedId == Guid.Empty;

    public OrderModifier(Guid id, Product product, int amount, bool isAbsoluteAmount)
    {
        this.Id = id;
        this.Product = product;
        this.IsAbsoluteAmount = isAbsoluteAmount;

        // Price is read once here; later changes to product.Price do not change it.
        this.Price = product.Price;
        this.Amount = amount;
    }
}
