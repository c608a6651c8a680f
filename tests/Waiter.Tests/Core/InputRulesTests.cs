/*
 * Unit tests for input and formatting rules that need no harness or server. They cover phone and
 * email parsing, the holiday mood chosen from a date and the current UI culture, and the plugin
 * API version checks.
 */
using System.Globalization;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Extensions;
using Waiter.Mobile.Core.UI;

namespace Waiter.Tests.Core;

public class InputRulesTests
{
    [Fact]
    public void Phone_number_keeps_the_ten_digits_of_a_mobile_number()
    {
        // Formatting characters and the leading 8 are dropped, keeping ten digits as an unsigned
        // long. The +7 form parses to the same number.
        Assert.True(PhoneNumber.TryParse("8 (912) 345-67-89", out var number));
        Assert.Equal(9123456789UL, number);
        Assert.True(PhoneNumber.IsValid("+7 912 345 67 89"));
        Assert.True(PhoneNumber.IsValid("9123456789"));
        // The same +7 form with 812 after it is refused.
        Assert.False(PhoneNumber.IsValid("+7 812 345-67-89"));
        // A failed parse leaves the out value at zero.
        Assert.False(PhoneNumber.TryParse(" ", out number));
        Assert.Equal(0UL, number);
    }

    [Fact]
    public void Email_address_is_normalized_or_refused()
    {
        // Spaces inside the address are removed, and a display-name form keeps only the address
        // inside the angle brackets.
        Assert.True(EmailAddress.TryParse("a b@example.com", out var email));
        Assert.Equal("ab@example.com", email);
        Assert.True(EmailAddress.TryParse("Ivan<ivan@x.ru>", out email));
        Assert.Equal("ivan@x.ru", email);
        Assert.False(EmailAddress.TryParse("ivan@", out email));
        // A refused address gives an empty result.
        Assert.Equal("", email);
        Assert.False(EmailAddress.IsValid(""));
    }

    [Fact]
    public void Holiday_mood_follows_the_calendar_and_the_region()
    {
        // GetMood reads CurrentUICulture, so the old value is saved here and restored in finally.
        // Later code on this thread then doesn't see the test's culture.
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            // A phone always has a UI culture with a region.
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            // The new-year mood covers days on both sides of the year boundary and ends at a
            // cutoff in January.
            Assert.Equal(HolidayMoodType.NewYear, HolidayMood.GetMood(new DateTime(2024, 12, 20)));
            Assert.Equal(HolidayMoodType.NewYear, HolidayMood.GetMood(new DateTime(2025, 1, 20)));
            Assert.Equal(HolidayMoodType.None, HolidayMood.GetMood(new DateTime(2025, 1, 21)));
            Assert.Equal(HolidayMoodType.ValentinesDay, HolidayMood.GetMood(new DateTime(2025, 2, 14)));
            Assert.Equal(HolidayMoodType.Halloween, HolidayMood.GetMood(new DateTime(2025, 10, 31)));
            // The women's day mood depends on the region. A culture with the RU region shows it,
            // while the neutral ru culture and en-US don't.
            CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
            Assert.Equal(HolidayMoodType.WomensDay, HolidayMood.GetMood(new DateTime(2025, 3, 8)));
            CultureInfo.CurrentUICulture = new CultureInfo("ru");
            Assert.Equal(HolidayMoodType.None, HolidayMood.GetMood(new DateTime(2025, 3, 8)));
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Assert.Equal(HolidayMoodType.None, HolidayMood.GetMood(new DateTime(2025, 3, 8)));
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void Plugin_api_version_bounds()
    {
        // The v7 and v8 ranges don't overlap. 7.6999 is below v7 and 7.7035 is inside it. Every
        // 8.x and 9.x counts as v8, and 7.9999 doesn't.
        Assert.False(new Version(7, 6999).IsApiV7Plugin());
        Assert.True(new Version(7, 7035).IsApiV7Plugin());
        Assert.False(new Version(8, 0).IsApiV7Plugin());
        Assert.True(new Version(8, 0).IsApiV8Plugin());
        Assert.True(new Version(9, 1).IsApiV8Plugin());
        Assert.False(new Version(7, 9999).IsApiV8Plugin());
    }
}
