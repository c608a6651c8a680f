/*
 * Validates and normalizes e-mail text: TryParse strips spaces and lets MailAddress do the
 * parsing. IsValid reuses it and discards the result.
 */
using System.Net.Mail;

namespace Waiter.Mobile.Core.Application;

public static class EmailAddress
{
    public static bool IsValid(string value)
    {
        return TryParse(value, out _);
    }
    
    public static bool TryParse(string value, out string email)
    {
        if (!string.IsNullOrWhiteSpace(value))
        {
            try
            {
                value = value.Replace(" ", "");
                var address = new MailAddress(value);
                email = address.Address;
                return true;
            }
            catch
            {
                // ignored
            }
        }

        email = string.Empty;
        return false;
    }
}
