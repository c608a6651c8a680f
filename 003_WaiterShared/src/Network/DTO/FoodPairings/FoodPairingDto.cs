/*
 * Immutable record pairing a list of trigger product ids with suggested product ids.
 */
using System;
using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO.FoodPairings;

public record FoodPairingDto
    ( Guid Id
    , IReadOnlyList<Guid> TriggerProducts
    , IReadOnlyList<Guid> SuggestedProducts
    );
