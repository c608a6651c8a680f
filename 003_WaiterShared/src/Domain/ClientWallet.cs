namespace Waiter.Shared.Domain;

/// <summary>
/// A loyalty wallet of the order's client.
/// </summary>
public record ClientWallet;
