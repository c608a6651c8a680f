/*
 * Internal order status: Created is 0 and GuestBillPrinted is 1, by declaration order.
 */
namespace Waiter.Shared.Domain.OrderAggregate;

public enum OrderStatusInternal
{
    Created,
    GuestBillPrinted
}
