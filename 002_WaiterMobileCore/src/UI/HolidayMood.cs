/*
 * Chooses a seasonal theme from a date, or from the current local time when no date is given. New
 * Year runs from 20 December to 20 January, Valentine's Day is 14 February and Halloween runs from
 * 26 to 31 October. Women's Day is 7 or 8 March, only when the UI culture's region is Russia. Any
 * other day gives None.
 */
using System;
using System.Globalization;

namespace Waiter.Mobile.Core.UI
{
    public class HolidayMood
    {
        public static HolidayMoodType GetMood(DateTime? date = default)
        {
            var now = date ?? DateTime.Now;

            switch (now.Month)
            {
                case 12 when now.Day >= 20:
                case 1 when now.Day <= 20:
                    return HolidayMoodType.NewYear;
                case 2 when now.Day == 14:
                    return HolidayMoodType.ValentinesDay;
                case 10 when now.Day >= 26 && now.Day <= 31:
                    return HolidayMoodType.Halloween;
            }

            return GetComplexMood(now);
        }

        private static HolidayMoodType GetComplexMood(DateTime? date)
        {
            if (IsWomenDayMood(date))
            {
                return HolidayMoodType.WomensDay;
            }

            return HolidayMoodType.None;
        }

        private static bool IsWomenDayMood(DateTime? dateTime = default)
        {
            var dt = dateTime ?? DateTime.Now;

            return IsRussia(CultureInfo.CurrentUICulture) && dt.Month == 3 && dt.Day is 7 or 8;
        }

        private static bool IsRussia(CultureInfo cultureInfo)
        {
            // RegionInfo rejects a neutral name such as "ru", so such a culture counts as not
            // Russia; "ru-RU" matches.
            if (cultureInfo.IsNeutralCulture)
            {
                return false;
            }

            return new RegionInfo(cultureInfo.Name).TwoLetterISORegionName == "RU";
        }
    }
}
