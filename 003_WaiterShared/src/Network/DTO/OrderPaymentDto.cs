using Waiter.Shared.Domain.OrderPaymentAggregate;

namespace Waiter.Shared.Network.DTO;

/// <summary>
/// Pays what is left of the order with one payment type; the e-receipt goes to the contacts given.
/// </summary>
public record OrderPaymentDto(Guid PaymentTypeId, decimal Sum, EReceipt? EReceipt);
