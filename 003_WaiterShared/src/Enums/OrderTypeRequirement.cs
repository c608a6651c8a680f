namespace Waiter.Shared.Enums;

/// <summary>
/// Whether an order must have a type before its items are printed.
/// </summary>
public enum OrderTypeRequirement
{
    NotRequired = 0,
    Required = 1
}
