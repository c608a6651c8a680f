namespace Waiter.Shared.Domain.OrderAggregate;

/// <summary>
/// A scanned marking code of an order item with the plugin's online verification result, null
/// when the code was accepted offline.
/// </summary>
public record MarkingCodeInfo(string Code, object? VerificationResult);
