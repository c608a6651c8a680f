/*
 * Tests of the validator's three checks on a marking code: its format, its uniqueness within an
 * order, and that it belongs to the product through one of the product's barcodes. OrderWith
 * builds a one-guest order holding a marked beer line with the given code, which can be null and
 * can be deleted.
 */
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Marking;
using Waiter.Shared.Marking.Exceptions;

namespace Waiter.Tests.Shared;

public class MarkingCodeValidatorTests
{
    /// <summary>
    /// Holds the beer product's barcode right after the leading 01.
    /// </summary>
    const string Beer = "0104600000000017215AbC12";
    static readonly Product BeerProduct = new() { IsMarked = true, Barcodes = ["04600000000017"] };
    readonly MarkingCodeValidator _validator = new();

    /// <summary>
    /// The null-forgiving operator lets a null code be stored, to model a line with no scanned
    /// code.
    /// </summary>
    static Order OrderWith(string? code, bool deleted = false) =>
        new() { Guests = { new Guest(Guid.NewGuid(), "1", [new OrderProduct(Guid.NewGuid(), BeerProduct) { MarkingCode = code!, Deleted = deleted }]) } };

    [Fact]
    public void Only_a_Data_Matrix_code_of_GTIN_and_serial_is_a_marking_code()
    {
        _validator.EnsureMarkingCodeInValidFormat(Beer);
        // A group separator, U+001D, followed by more data still passes the format check. The bare
        // GTIN and the code with one stray digit after the GTIN are refused.
        _validator.EnsureMarkingCodeInValidFormat(Beer + "\u001D93abcd");
        Assert.Throws<MarkingCodeInvalidFormatException>(() => _validator.EnsureMarkingCodeInValidFormat("04600000000017"));
        Assert.Throws<MarkingCodeInvalidFormatException>(() => _validator.EnsureMarkingCodeInValidFormat("01046000000000172"));
    }

    [Fact]
    public void A_code_on_another_item_of_the_order_is_refused_unless_that_item_is_deleted()
    {
        _validator.EnsureMarkingCodeIsUnique(Beer, OrderWith(null));
        _validator.EnsureMarkingCodeIsUnique(Beer, OrderWith(Beer, deleted: true));
        // The extended code clashes with the stored plain one, so uniqueness is judged without
        // what follows the group separator.
        Assert.Throws<MarkingCodeIsNotUniqueException>(() => _validator.EnsureMarkingCodeIsUnique(Beer + "\u001D93abcd", OrderWith(Beer)));
    }

    [Fact]
    public void The_codes_GTIN_must_be_a_barcode_of_the_product()
    {
        _validator.EnsureMarkingCodeBelongsToProduct(Beer, BeerProduct);
        // A 13-digit barcode is accepted for a GTIN that carries it after a leading zero.
        _validator.EnsureMarkingCodeBelongsToProduct("0104006381333931215X", new Product { Barcodes = ["4006381333931"] });
        var error = Assert.Throws<MarkingCodeBelongsToAnotherProductException>(() =>
            _validator.EnsureMarkingCodeBelongsToProduct("0104006381333931215X", BeerProduct));
        Assert.Equal("The marking code belongs to another item", error.Message);
    }
}
