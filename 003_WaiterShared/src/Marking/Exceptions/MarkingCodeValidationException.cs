namespace Waiter.Shared.Marking.Exceptions;

/// <summary>
/// A scanned marking code that cannot go on the item; the message is shown to the waiter.
/// </summary>
public abstract class MarkingCodeValidationException(string message) : Exception(message);
