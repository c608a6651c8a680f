/*
 * Thrown when a non-deleted item of the order already carries this code.
 */
namespace Waiter.Shared.Marking.Exceptions;

public class MarkingCodeIsNotUniqueException() : MarkingCodeValidationException("This marking code has already been used");
