/*
 * Request for the loyalty data of one order, identified only by its id.
 */
using System;

namespace Waiter.Shared.Network.DTO.LegacyLoyalty;

[Serializable]
public class WaiterLoyaltyRequest
{
    public WaiterLoyaltyRequest()
    {
    }

    public WaiterLoyaltyRequest(Guid order)
    {
        if (order == Guid.Empty)
            throw new ArgumentException("Empty order id was provided.");

        OrderId = order;
    }

    /// <summary>
    /// Only the validating constructor assigns this here, so the parameterless one leaves
    /// Guid.Empty.
    /// </summary>
    public Guid OrderId { get; private set; }
}
