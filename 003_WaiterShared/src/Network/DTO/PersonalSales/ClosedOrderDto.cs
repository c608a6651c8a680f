/*
 * Positional record giving a closed order's close time, sum and waiter id.
 */
using System;

namespace Waiter.Shared.Network.DTO.PersonalSales
{
    public record ClosedOrderDto
    (
        DateTime CloseTime, 
        decimal Sum, 
        Guid WaiterId
    );
}
