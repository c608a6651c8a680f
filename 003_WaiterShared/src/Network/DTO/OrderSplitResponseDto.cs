namespace Waiter.Shared.Network.DTO;

/// <summary>
/// The plugin's answer to an order split. The app reads nothing from it; it only needs the
/// split to succeed.
/// </summary>
public record OrderSplitResponseDto;
