/*
 * Delivery status type of the order aggregate; it defines no named values.
 */
namespace Waiter.Shared.Domain.OrderAggregate;

public enum DeliveryStatus
{
}
