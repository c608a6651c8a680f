/*
 * Reply telling whether a request was accepted, with an optional message.
 */
namespace Waiter.Shared.Network.DTO.LegacyLoyalty;

public class LoyaltyPlantResponseDto
{
    public bool Accepted { get; set; }
    public string? Message { get; set; }
}
