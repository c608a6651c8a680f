namespace Waiter.Shared.Enums;

/// <summary>
/// Kitchen status of an order item.
/// </summary>
public enum OrderItemStatusInternal
{
    /// <summary>Not sent to the kitchen yet.</summary>
    New = 0,
    None = New,
    Pending,
    /// <summary>Printed, waiting for its course to start cooking.</summary>
    WaitingCooking,
    WAITING = WaitingCooking,
    Kitchen,
    Cooking,
    Ready,
    Served,
    GuestBillPrinted
}
