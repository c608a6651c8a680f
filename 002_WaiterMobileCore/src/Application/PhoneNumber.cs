/*
 * Validates and normalizes phone numbers. Non-digits are stripped first, and the remaining digits
 * must be an optional leading 7 or 8 followed by ten digits starting with 9. Those ten digits are
 * returned as a number.
 */
using System;
using System.Text.RegularExpressions;

namespace Waiter.Mobile.Core.Application;

public static class PhoneNumber
{
    private const string _phoneNumberPattern = @"^\+?[78]?(9\d{9})$";
    private const string _nonDigitsPattern = @"[^0-9]+";

    public static bool IsValid(string value) => TryParse(value, out _);

    public static bool TryParse(string value, out ulong phoneNumberInvariant)
    {
        if (!string.IsNullOrWhiteSpace(value))
        {
            value = RemoveNonDigitSymbols(value);

            Match match = Regex.Match(value, _phoneNumberPattern);
            if (match.Success)
            {
                // Group 1 drops the prefix, so "+7 (912) 345-67-89" becomes 79123456789 and yields
                // 9123456789.
                phoneNumberInvariant = Convert.ToUInt64(match.Groups[1].Value);
                return true;
            }
        }

        phoneNumberInvariant = default;
        return false;
    }

    public static string RemoveNonDigitSymbols(string value)
    {
        return Regex.Replace(value, _nonDigitsPattern, "");
    }
}
