namespace Waiter.Shared.Domain;

/// <summary>
/// The POS terminal whose plugin server the phone is connected to.
/// </summary>
public record Terminal(Guid Id, string Name);
