using System;
using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO.OrderCreation
{
    /// <summary>
    ///     The guest <see langword="class" />.
    /// </summary>
    /// <param name="Name">Name.</param>
    /// <param name="Products">Ids of products.</param>
    public record GuestDto(string Name, List<Guid> Products);
}
