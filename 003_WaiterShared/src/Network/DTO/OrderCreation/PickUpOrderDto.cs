using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.ValidationAttributes;
using LengthAttribute = Waiter.Shared.ValidationAttributes.LengthAttribute;

namespace Waiter.Shared.Network.DTO.OrderCreation
{
    /// <summary>
    ///     The pick up order <see langword="class" />.
    /// </summary>
    /// <param name="Id">Id of the order.</param>
    /// <param name="ClientPhone">Client's phone-number from which the pick up order is being created.</param>
    /// <param name="ClientName">Client name.</param>
    /// <param name="ExternalIdentifier">External pick up order identifier (such as: "158").</param>
    /// <param name="ExpectedPickUpTime">Expected pickup time.</param>
    /// <param name="Guests">Guests.</param>
    public record PickUpOrderDto(
        [property: Required]
        Guid Id,
        [property: Required] [property: MinLength(11)]
        string ClientPhone,
        [property: MinLength(1)]
        string ClientName,
        [property: Length(1, 50)]
        string ExternalIdentifier,
        [property: Required]
        DateTime ExpectedPickUpTime,
        [property: Required] [property: Length(1, int.MaxValue)]
        IReadOnlyList<Guest> Guests);
}
