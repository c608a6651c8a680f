/*
 * Record pairing an original Order with a read-only list of changed Guest entries.
 */
using System.Collections.Generic;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Shared.Network.DTO
{
    public record SavingOrderDto
    (
        Order Original,
        IReadOnlyList<Guest> Changes
    );
}
