using System.Text.RegularExpressions;

namespace Waiter.Shared.Marking;

/// <summary>
/// Reads the marking code of a product's Data Matrix: "01" and the 14-digit GTIN, then "21" and
/// the serial number, up to the group separator that starts the check part.
/// </summary>
public static partial class ChestnyZnakDataMatrixParser
{
    /// <summary>
    /// On success the code becomes its GTIN and serial part alone, the form kept on the item.
    /// </summary>
    public static bool TryParse(ref string code, out string? gtin)
    {
        var match = MarkingCode().Match(code);
        gtin = match.Success ? match.Groups[1].Value : null;
        if (match.Success)
            code = match.Value;
        return match.Success;
    }

    [GeneratedRegex(@"^01(\d{14})21[^\u001D]{1,20}")]
    private static partial Regex MarkingCode();
}
