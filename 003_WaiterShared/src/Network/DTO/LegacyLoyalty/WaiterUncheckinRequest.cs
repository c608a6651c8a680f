/*
 * Un-check-in request pairing an order with a waiter PIN, without any scanned value.
 */
using System;

namespace Waiter.Shared.Network.DTO.LegacyLoyalty;

[Serializable]
public class WaiterUncheckinRequest
{
    public WaiterUncheckinRequest(Guid order,
                                  string waiterPin)
    {
        // An empty order id throws ArgumentException and a null PIN throws ArgumentNullException;
        // the parameterless constructor skips both.
        if (order == Guid.Empty)
            throw new ArgumentException("Empty order id was provided.");

        OrderId = order;
        Pin = waiterPin ?? throw new ArgumentNullException(nameof(waiterPin));
    }

    public WaiterUncheckinRequest()
    {
    }

    public Guid OrderId { get; set; }

    public string Pin { get; set; }
}
