/*
 * Carries two read-only lists of product ids, the triggering ones and the suggested ones.
 */
using System;
using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO.FoodPairings;

public record FoodPairingRequestDto(
    IReadOnlyList<Guid> TriggerProducts,
    IReadOnlyList<Guid> SuggestedProducts);
