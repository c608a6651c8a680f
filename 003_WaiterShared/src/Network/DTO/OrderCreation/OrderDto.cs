using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Waiter.Shared.ValidationAttributes;
using LengthAttribute = Waiter.Shared.ValidationAttributes.LengthAttribute;

namespace Waiter.Shared.Network.DTO.OrderCreation
{
    /// <summary>
    ///     The order <see langword="class" />.
    /// </summary>
    /// <param name="Tables">Ids of tables.</param>
    /// <param name="Guests">Guests.</param>
    /// <param name="OrderTypeId">The id of the order's type.</param>
    /// <param name="EstimatedGuestsCount">Number of guests expected.</param>
    public record OrderDto(
        [property: Required] [property: Length(1, int.MaxValue)] IReadOnlyList<Guid> Tables,
        [property: Required] [property: Length(1, int.MaxValue)] IReadOnlyList<GuestDto> Guests,
        Guid? OrderTypeId,
        int EstimatedGuestsCount);
}
