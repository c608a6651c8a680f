namespace Waiter.Shared.Network.DTO;

/// <summary>
/// A combo that a loyalty program offers.
/// </summary>
public record ComboSpecification;
