using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Resources;

namespace Waiter.Shared.Domain.OrderAggregate;

/// <summary>
/// These discriminator strings are written into the JSON, so renaming one breaks reading orders
/// that were already serialized.
/// </summary>
[JsonPolymorphic]
[JsonDerivedType(typeof(DeliveryOrder), "delivery")]
[JsonDerivedType(typeof(FastFoodOrder), "fastfood")]
[JsonDerivedType(typeof(Tab), "tab")]
public record Order
{
    private int _estimatedGuestsCount;

    private Guid? _id;

    /// <summary>
    /// Identifier
    /// </summary>
    public Guid Id
    {
        // Reading Id assigns a new Guid when none was set, so an order without an explicit Id
        // keeps the same value on every later read.
        get => _id ??= Guid.NewGuid();
        init => _id = value;
    }

    /// <summary>
    /// Update modifier
    /// </summary>
    public int Revision { get; set; }

    /// <summary>
    /// Is this order closed or not
    /// </summary>
    public OrderStatusInternal Status { get; set; }

    /// <summary>
    /// Time of order creation
    /// </summary>
    public DateTime OpenTime { get; init; }

    /// <summary>
    /// Number of this order
    /// </summary>
    public int Number { get; init; }

    /// <summary>
    /// Opening user
    /// </summary>
    public User User { get; set; }

    /// <summary>
    /// Tables at which this order resides, may be null for banquet/etc.
    /// </summary>
    /// <remarks>
    /// In the context of Banquet - main table, it's responsible for order identity,
    /// other tables are just tides to actual location.
    /// </remarks>
    public IReadOnlyList<Table>? Tables { get; set; } = Array.Empty<Table>();

    /// <summary>
    /// List of guests
    /// </summary>
    public List<Guest> Guests { get; init; } = new();

    /// <summary>
    /// <see cref="OrderType"/>
    /// </summary>
    public OrderType OrderType { get; set; } = default;

    /// <summary>
    /// "Count of guest" hint which can be used by UI/UX
    /// </summary>
    public int EstimatedGuestsCount
    {
        // The hint never falls below the actual guest count: with 3 guests and a hint of 1 it
        // reads 3, and with a hint of 5 it reads 5.
        get => Math.Max(Guests.Count, _estimatedGuestsCount);
        set => _estimatedGuestsCount = value;
    }

    /// <summary>
    /// API/POST: external alias of the guest
    /// </summary>
    public string? ExternalIdentifier { get; set; } = default;

    /// <summary>
    /// Client is a second representation of the guest at the table, which (for cases where
    /// it's needed) allows renaming without making a query for a particular guest in the table. <br/>
    /// <bf/> Null State: ok.
    /// </summary>
    public Client? Client { get; set; }

    /// <summary>
    /// <remarks>
    /// Alias - do not use! Client is recommended to do visualize Guests of order.
    /// </remarks>
    /// </summary>
    [JsonIgnore]
    public virtual string Alias => string.Format(Translate.TableWithNumber, string.Join(", ", Tables!.Select(x => x.Alias)))!;

    [JsonIgnore]
    public decimal DiscountsSum => Discounts.Sum(x => x.Sum);

    /// <summary>
    /// List of Discounts applied to, that may include bonus, generic discounts or separate discounts entity<br />
    /// Null state: data must be included in Discount() method
    /// </summary>
    public List<OrderDiscount> Discounts { get; init; } = new();

    /// <summary>
    /// General order comment
    /// </summary>
    public string? Comment { get; set; }

    public bool IsFiscalizedBeforePayment { get; set; }

    public decimal GetSubtotal(Domain.MenuAggregate.Menu menu)
    {
        return Guests.Sum(x => x.GetSubtotal(menu));
    }

    public decimal GetTotal(Domain.MenuAggregate.Menu menu)
    {
        // Discount sums are added as they are, so a reduction must be stored negative: a subtotal
        // of 100 with a discount of -10 gives 90.
        return GetSubtotal(menu) + DiscountsSum;
    }

    /// <summary>
    /// Only items of type OrderProduct are inspected.
    /// </summary>
    public bool HasUnscannedMarkingItems()
        => Guests.SelectMany(x => x.Items).OfType<OrderProduct>().Any(x => x.HasUnscannedMark());
}

public record OrderCombo(Guid Id) : OrderItem(Id)
{
    public int Amount { get; set; }

    // product.Id, product
    public Dictionary<Guid, OrderProduct> Skeleton { get; set; } = [];

    public string? Name { get; set; }

    public Guid SourceActionId { get; set; }

    public decimal Price { get; set; }

    public override decimal GetSubtotal(Domain.MenuAggregate.Menu menu)
    {
        // One deleted product in the skeleton makes the whole bundle count zero. Otherwise the
        // combo's own Price is used, not the menu: 250 × 2 gives 500.
        if (Skeleton.Any(x => x.Value.Deleted))
            return decimal.Zero;
        return Price * Amount;
    }
}
