/*
 * Gathers per-program results with combo categories and gift SKUs; every list starts empty, so a
 * new instance holds no null lists.
 */
using System.Collections.Generic;
using Waiter.Shared.Domain;

namespace Waiter.Shared.Network.DTO.LegacyLoyalty;

public class LoyaltyResult
{
    public List<LoyaltyProgramResult> ProgramResults { get; set; } = new List<LoyaltyProgramResult>();

    public List<ComboCategory> ComboCategories { get; set; } = new List<ComboCategory>();

    public List<string> ProductGiftsSKU { get; set; } = new List<string>();
}
