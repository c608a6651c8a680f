/*
 * One program's outcome: upsales, combos and free product groups, each starting empty rather than
 * null.
 */
using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO.LegacyLoyalty;

public class LoyaltyProgramResult
{
    public Upsale[] Upsales { get; set; } = [];
    public List<ComboSpecification> Combos { get; set; } = [];
    public FreeProductsGroup[] FreeProducts { get; set; } = [];
}
