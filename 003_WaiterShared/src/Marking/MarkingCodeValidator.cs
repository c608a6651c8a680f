using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Marking.Exceptions;

namespace Waiter.Shared.Marking;

/// <summary>
/// Reads the code as a Data Matrix marking code (see <see cref="ChestnyZnakDataMatrixParser"/>).
/// </summary>
public class MarkingCodeValidator : IMarkingCodeValidator
{
    public void EnsureMarkingCodeInValidFormat(string markingCode)
    {
        if (!ChestnyZnakDataMatrixParser.TryParse(ref markingCode, out _))
            throw new MarkingCodeInvalidFormatException();
    }

    /// <summary>
    /// Codes are compared without their check part. Deleted items do not count, so a code taken
    /// from a removed item can be used again.
    /// </summary>
    public void EnsureMarkingCodeIsUnique(string markingCode, Order order)
    {
        if (order.Guests.SelectMany(x => x.Items).OfType<OrderProduct>()
            .Any(x => !x.Deleted && !string.IsNullOrEmpty(x.MarkingCode) && Normalize(x.MarkingCode) == Normalize(markingCode)))
            throw new MarkingCodeIsNotUniqueException();
    }

    /// <summary>
    /// The code's GTIN is one of the product's barcodes; a 13-digit barcode is the GTIN with its leading zero.
    /// </summary>
    public void EnsureMarkingCodeBelongsToProduct(string markingCode, Product product)
    {
        ChestnyZnakDataMatrixParser.TryParse(ref markingCode, out var gtin);
        if (!product.Barcodes.Any(x => x.PadLeft(14, '0') == gtin))
            throw new MarkingCodeBelongsToAnotherProductException();
    }

    private static string Normalize(string markingCode)
    {
        ChestnyZnakDataMatrixParser.TryParse(ref markingCode, out _);
        return markingCode;
    }
}
