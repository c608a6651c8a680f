namespace Waiter.Shared.Domain.OrderPaymentAggregate;

/// <summary>
/// What a payment type pays with; the plugin sends it as a number.
/// </summary>
public enum PaymentTypeKind
{
    Card,
    Cash,
    SBP,
    Loyalty,
    LoyaltyPlus,
    LoyaltyVirtual,
    LoyaltyPlusVirtual
}
