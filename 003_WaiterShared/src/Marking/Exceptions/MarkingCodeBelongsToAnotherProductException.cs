/*
 * Thrown when the scanned code's GTIN matches none of the product's barcodes.
 */
namespace Waiter.Shared.Marking.Exceptions;

public class MarkingCodeBelongsToAnotherProductException() : MarkingCodeValidationException("The marking code belongs to another item");
