namespace Waiter.Shared.Enums;

/// <summary>
/// Whether an order is split into one order per guest before payment.
/// </summary>
public enum OrderSplitRequirement
{
    None,
    Allow,
    Require
}
