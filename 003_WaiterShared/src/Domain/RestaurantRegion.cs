/*
 * Formats and parses decimal amounts with one fixed culture, given directly or by name.
 */
using System.Globalization;

namespace Waiter.Shared.Domain;

public class RestaurantRegion(CultureInfo culture)
{
    public CultureInfo Culture { get; } = culture;
    public string DecimalSeparator => Culture.NumberFormat.NumberDecimalSeparator;

    /// <summary>
    /// Blank or unknown names make TryCreateCulture return null, so the current culture is used
    /// instead of throwing.
    /// </summary>
    public RestaurantRegion(string culture) : this(TryCreateCulture(culture) ?? CultureInfo.CurrentCulture) { }

    private static CultureInfo? TryCreateCulture(string? value)
    {
        try { return string.IsNullOrWhiteSpace(value) ? null : CultureInfo.CreateSpecificCulture(value); }
        catch { return null; }
    }

    public string ConvertToCurrency(decimal value) => value.ToString("C", Culture);
    /// <summary>
    /// G29 drops trailing zeros: 1.50m gives "1.5" under en-US.
    /// </summary>
    public string ConvertToGeneralString(decimal value) => value.ToString("G29", Culture);
    /// <summary>
    /// Throws on bad input and, unlike the Currency style below, rejects currency symbols.
    /// </summary>
    public decimal ConvertToDecimal(string value) => decimal.Parse(value, NumberStyles.Number, Culture);
    public bool TryParseStringToDecimal(string value, out decimal result)
    {
        if (string.IsNullOrWhiteSpace(value)) { result = 0m; return false; }
        return decimal.TryParse(value, NumberStyles.Currency, Culture.NumberFormat, out result);
    }
    public override string ToString() => Culture.Name;
}
