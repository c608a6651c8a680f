/*
 * Groups free product codes with user-facing text and the id of their source action.
 */
using System;

namespace Waiter.Shared.Network.DTO.LegacyLoyalty;

public class FreeProductsGroup
{
    public string DescriptionForUser { get; set; } = string.Empty;

    public string[] ProductCodes { get; set; } = Array.Empty<string>();

    public Guid SourceActionId { get; set; }
}
