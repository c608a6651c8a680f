using System;

namespace Waiter.Shared.Domain.OrderAggregate
{
    // Represents an option that determines the type of order.
    public record OrderType(
        Guid Id,
        string Name,
        bool IsActive,
        bool IsDefaultForServiceType);
}
