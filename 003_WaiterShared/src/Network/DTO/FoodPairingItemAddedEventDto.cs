using System;

namespace Waiter.Shared.Network.DTO;

/// <summary>
/// Event DTO signifying that a new dish has been added to the food pairing check.
/// </summary>
/// <param name="OrderId"><see cref="Guid"/> of the food pairing order.</param>
/// <param name="ItemId"><see cref="Guid"/> of the checked-in menu item.</param>
public record FoodPairingItemAddedEventDto(Guid OrderId, Guid ItemId);
