namespace Waiter.Shared.Network.DTO;

/// <summary>
/// A discount to apply to an order: with a sum for a flexible-sum discount, else without.
/// </summary>
public record OrderDiscountDto(Guid DiscountId, decimal? Sum);
