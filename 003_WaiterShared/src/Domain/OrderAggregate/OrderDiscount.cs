/*
 * Pairs a discount sum with the id of the discount it comes from.
 */
namespace Waiter.Shared.Domain.OrderAggregate;

public record OrderDiscount(decimal Sum, Guid DiscountId);
