namespace Waiter.Shared.Network.DTO.MarkingVerification;

/// <summary>
/// The plugin's answer on a marking code: whether the item may be sold.
/// </summary>
public record MarkingVerificationResponseDto(bool SaleAllowed);
