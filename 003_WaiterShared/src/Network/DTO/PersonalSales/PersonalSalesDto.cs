using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO.PersonalSales
{
    /// <summary>
    ///     The personal sales <see langword="class" />.
    /// </summary>
    /// <param name="ClosedOrders">Closed orders.</param>
    public record PersonalSalesDto(IReadOnlyList<ClosedOrderDto> ClosedOrders);
}
