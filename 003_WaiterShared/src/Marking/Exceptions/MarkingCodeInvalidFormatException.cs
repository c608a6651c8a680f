/*
 * Thrown when the code does not match the Data Matrix marking pattern.
 */
namespace Waiter.Shared.Marking.Exceptions;

public class MarkingCodeInvalidFormatException() : MarkingCodeValidationException("This is not a marking code");
