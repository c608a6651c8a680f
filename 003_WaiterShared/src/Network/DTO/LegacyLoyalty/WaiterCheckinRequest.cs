/*
 * Check-in request that ties a scanned value and a waiter PIN to an order.
 */
using System;

namespace Waiter.Shared.Network.DTO.LegacyLoyalty;

[Serializable]
public class WaiterCheckinRequest
{
    /// <summary>
    /// Leaves both strings null and OrderId as Guid.Empty, skipping every check below.
    /// </summary>
    public WaiterCheckinRequest()
    {
    }

    public WaiterCheckinRequest(Guid order,
                                string scannedValue,
                                string waiterPin)
    {
        // Guid.Empty is rejected, and null strings throw ArgumentNullException, but empty strings
        // pass.
        if (order == Guid.Empty)
            throw new ArgumentException("Empty order id was provided.");

        OrderId = order;
        ScannedValue = scannedValue ?? throw new ArgumentNullException(nameof(scannedValue));
        Pin = waiterPin ?? throw new ArgumentNullException(nameof(waiterPin));
    }

    public string ScannedValue { get; set; }

    public Guid OrderId { get; set; }

    public string Pin { get; set; }
}
