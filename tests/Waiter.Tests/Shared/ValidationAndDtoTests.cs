/*
 * Unit tests pin the behaviour of shared validation and transfer types. They cover attribute
 * validation of an order DTO, a length attribute's bounds, connection URI building, culture-bound
 * money formatting and parsing, and constructor guards on request and result DTOs. Each test
 * builds its values directly and shares no state, so the tests can run in any order.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Network.DTO;
using Waiter.Shared.Network.DTO.OrderCreation;
using LengthAttribute = Waiter.Shared.ValidationAttributes.LengthAttribute;

namespace Waiter.Tests.Shared;

public class ValidationAndDtoTests
{
    /// <summary>
    /// Passing true validates every attribute on each property, not only Required ones; the null
    /// results list keeps just the pass or fail answer.
    /// </summary>
    static bool IsValid(object dto) => Validator.TryValidateObject(dto, new ValidationContext(dto), null, true);

    [Fact]
    public void Order_dto_needs_a_table_and_a_guest()
    {
        var guest = new GuestDto("1", []);

        Assert.True(IsValid(new OrderDto([Guid.NewGuid()], [guest], null, 1)));
        // Emptying only the table list, or only the guest list, is each enough to fail validation.
        Assert.False(IsValid(new OrderDto([], [guest], null, 1)));
        Assert.False(IsValid(new OrderDto([Guid.NewGuid()], [], null, 1)));
    }

    [Fact]
    public void Length_checks_strings_and_collections_and_its_own_bounds()
    {
        var length = new LengthAttribute(2, 5);

        // Null counts as valid; the 2 to 5 bounds are inclusive, so one char fails, five chars
        // pass and six list items fail.
        Assert.True(length.IsValid(null));
        Assert.False(length.IsValid("a"));
        Assert.True(length.IsValid("abcde"));
        Assert.False(length.IsValid(new List<int> { 1, 2, 3, 4, 5, 6 }));
        // Assert.Throws matches the exact type, so a non-string, non-collection value must throw
        // plain Exception.
        Assert.Throws<Exception>(() => length.IsValid(42));
        // A minimum above the maximum, or a negative minimum, must throw
        // InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => new LengthAttribute(3, 1).IsValid("ab"));
        Assert.Throws<InvalidOperationException>(() => new LengthAttribute(-1, 1).IsValid("ab"));
    }

    [Fact]
    public void Connect_uri_adds_http_unless_a_scheme_is_given()
    {
        // Spaces are trimmed and http is added; Uri lowercases the given scheme and omits 443 as
        // the https default port.
        Assert.Equal("http://192.168.0.1:8080/", ConnectQr.CreateUri(" 192.168.0.1 ", 8080).ToString());
        Assert.Equal("https://srv/", ConnectQr.CreateUri("HTTPS://srv", 443).ToString());
    }

    [Fact]
    public void Region_formats_and_parses_money_in_its_culture()
    {
        var region = new RestaurantRegion("ru-RU");

        // The no-break space in the formatted value is replaced so the text compares with a plain
        // space.
        Assert.Equal("12,50 ₽", region.ConvertToCurrency(12.5m).Replace('\u00A0', ' '));
        Assert.Equal("12,5", region.ConvertToGeneralString(12.50m));
        Assert.Equal(12.5m, region.ConvertToDecimal("12,5"));
        // ConvertToDecimal rejects the currency symbol, but TryParseStringToDecimal accepts it and
        // yields 12.5.
        Assert.Throws<FormatException>(() => region.ConvertToDecimal("12,5 ₽"));
        Assert.True(region.TryParseStringToDecimal("12,5 ₽", out var parsed));
        Assert.Equal(12.5m, parsed);
        Assert.False(region.TryParseStringToDecimal(" ", out _));
        // An empty culture name falls back to the current culture.
        Assert.Equal(CultureInfo.CurrentCulture, new RestaurantRegion("").Culture);
    }

    [Fact]
    public void Request_dtos_reject_an_empty_order_and_missing_values()
    {
        var order = Guid.NewGuid();

        // An empty order id gives ArgumentException and a null string gives ArgumentNullException,
        // in both namespaces.
        Assert.Throws<ArgumentException>(() => new WaiterCheckinRequest(Guid.Empty, "x", "1"));
        Assert.Throws<ArgumentNullException>(() => new WaiterCheckinRequest(order, null!, "1"));
        Assert.Throws<ArgumentNullException>(() => new WaiterCheckinRequest(order, "x", null!));
        Assert.Throws<ArgumentException>(() => new Waiter.Shared.Network.DTO.LegacyLoyalty.WaiterCheckinRequest(Guid.Empty, "x", "1"));
        Assert.Throws<ArgumentException>(() => new WaiterUncheckinRequest(Guid.Empty, "1"));
        Assert.Throws<ArgumentNullException>(() => new WaiterUncheckinRequest(order, null!));
        Assert.Throws<ArgumentException>(() => new WaiterLoyaltyRequest(Guid.Empty));
        Assert.Equal(order, new WaiterLoyaltyRequest(order).OrderId);
        // Result types reject empty or whitespace-only text.
        Assert.Throws<ArgumentException>(() => new WaiterLoyaltyResult(" "));
        Assert.Throws<ArgumentException>(() => new Waiter.Shared.Network.DTO.LegacyLoyalty.WaiterLoyaltyResult(""));
        // FullName is Name alone without a surname, otherwise both joined by a space.
        Assert.Equal("Ana", new Client { Name = "Ana" }.FullName);
        Assert.Equal("Ana Li", new Client { Name = "Ana", Surname = "Li" }.FullName);
    }
}
