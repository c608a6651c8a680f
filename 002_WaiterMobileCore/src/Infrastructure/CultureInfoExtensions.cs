using System.Globalization;

namespace Waiter.Mobile.Core.Infrastructure;

public static class CultureInfoExtensions
{
    /// <summary>
    /// The language's own name with each word capitalized by its own rules, e.g. "Русский (Россия)".
    /// </summary>
    public static string ToNativeLanguageTitleCase(this CultureInfo culture) => culture.TextInfo.ToTitleCase(culture.NativeName);
}
