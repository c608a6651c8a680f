/*
 * Byte-sized set of holiday themes, with None as zero.
 */
namespace Waiter.Mobile.Core.UI
{
    public enum HolidayMoodType : byte
    {
        None = 0,
        NewYear = 1,
        ValentinesDay = 2,
        Halloween = 3,
        WomensDay = 4,
        Navruz = 5
    }
}
