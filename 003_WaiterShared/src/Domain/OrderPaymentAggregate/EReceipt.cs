/*
 * Immutable value pairing a phone number with an email address, compared by value.
 */
namespace Waiter.Shared.Domain.OrderPaymentAggregate
{
    public record EReceipt(string PhoneNumber, string EmailAddress);
}
