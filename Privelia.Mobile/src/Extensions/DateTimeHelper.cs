/*
 * Date helpers used for display and grouping, taking week boundaries as Sunday because they
 * subtract the DayOfWeek value, where Sunday is 0. Most checks compare against DateTime.Now.Date,
 * so they work in local calendar days. ToReadableDateString and ToReadableDateTimeString try
 * today, tomorrow, yesterday and the current week in that order and then pass the value to a
 * far-away formatter. The ISO week and UTC conversion helpers stand alone.
 */
using System;
using System.Globalization;
using Privelia.Mobile.GlobalResources;

namespace Privelia.Mobile.Extensions
{
    public static class DateTimeHelper
    {
        public static DateTime NextWeek()
        {
            var now = DateTime.Now.Date;
            // Steps back to the Sunday that starts this week; on a Wednesday it goes back 3 days.
            now = now.AddDays(-(int)now.DayOfWeek);

            // Returns the following Sunday at midnight; on a Sunday this is 7 days ahead.
            return now.AddDays(7);
        }

        public static DateTime NextMonth()
        {
            var now = DateTime.Now.Date;

            // In December the year moves up and the month wraps to 1, so the result is always the
            // 1st of next month at midnight.
            return new DateTime(now.Month == 12 ? now.Year + 1 : now.Year, now.Month == 12 ? 1 : now.Month + 1, 1);
        }

        public static bool IsInPast(this DateTime date)
        {
            var now = DateTime.Now.Date;

            // Only whole days count, so an earlier time today is not in the past.
            return date.Date < now;
        }

        public static bool IsToday(this DateTime date)
        {
            var now = DateTime.Now.Date;

            return date.Date.Equals(now.Date);
        }

        public static bool IsInThisWeek(this DateTime date)
        {
            var startDateCurrentWeek = DateTime.Now.Date;
            startDateCurrentWeek = startDateCurrentWeek.AddDays(-(int)startDateCurrentWeek.DayOfWeek);

            // The date is not truncated here, but .Date in the comparison drops the time part.
            var startDateDate = date.AddDays(-(int)date.DayOfWeek);

            return startDateDate.Date.Equals(startDateCurrentWeek);
        }

        public static bool IsInNextWeek(this DateTime date)
        {
            var startDateCurrentWeek = DateTime.Now.Date;
            // Adds a week before going back to Sunday, which gives next week's Sunday from any
            // day.
            startDateCurrentWeek = startDateCurrentWeek.AddDays(7);
            startDateCurrentWeek = startDateCurrentWeek.AddDays(-(int)startDateCurrentWeek.DayOfWeek);

            var startDateDate = date.AddDays(-(int)date.DayOfWeek);

            return startDateDate.Date.Equals(startDateCurrentWeek);
        }

        public static bool IsInThisMonth(this DateTime date)
        {
            var datenow = DateTime.Now.Date;

            return date.Month == datenow.Month && date.Year == datenow.Year;
        }

        public static bool IsInNextMonth(this DateTime date)
        {
            // AddMonths clamps the day, so on the 31st this still lands in next month and never
            // skips it.
            var datenow = DateTime.Now.Date.AddMonths(1);

            return date.Month == datenow.Month && date.Year == datenow.Year;
        }

        public static int GetIso8601WeekOfYear(this DateTime time)
        {
            var day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(time);
            // The calendar's FirstFourDayWeek rule can disagree with ISO 8601 near the year's end.
            // Moving Monday to Wednesday forward 3 days lands on the Thursday of the same ISO
            // week, so that week takes the year of its Thursday. A Monday on the last day of the
            // year therefore reports week 1.
            if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
            {
                time = time.AddDays(3);
            }

            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(time, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        public static DateTime? ConvertToUtcIfLocal(this DateTime? date)
        {
            if (date == null)
            {
                return null;
            }

            return ConvertToUtcIfLocal(date.Value);
        }

        public static DateTime ConvertToUtcIfLocal(this DateTime date)
        {
            // Utc and Unspecified values come back unchanged, and only Local values are converted.
            if (date.Kind != DateTimeKind.Local)
            {
                return date;
            }

            return date.ToUniversalTime();
        }

        public static string ToReadableDateString(this DateTime value)
        {
            // The extreme values are treated as no date and give an empty string.
            if (value <= DateTime.MinValue || value >= DateTime.MaxValue)
            {
                return string.Empty;
            }

            var now = DateTime.Now.Date;
            var date = value.Date;
            // These checks must run before the week check, or today would show as a weekday name.
            if (date == now)
            {
                return Strings.DateTimeHelper_today;
            }

            if (date == now.AddDays(1))
            {
                return Strings.DateTimeHelper_tomorrow;
            }

            if (date == now.AddDays(-1))
            {
                return Strings.DateTimeHelper_yesterday;
            }

            var startOfWeek = date.AddDays(-(int)date.DayOfWeek);

            // Both sides are moved back to their Sunday, so a match means the same Sunday-started
            // week; the full day name is then shown.
            if (startOfWeek.Equals(now.AddDays(-(int)now.DayOfWeek).Date))
            {
                return value.ToString("dddd dd MMM");
            }

            return GetReadableDateStringFarAway(value, date, now);
        }

        public static string ToReadableDateString(this DateTime? value)
        {
            if (value != null)
            {
                return (value.Value).ToReadableDateString();
            }

            return string.Empty;
        }

        public static string ToReadableDateTimeString(this DateTime value)
        {
            var now = DateTime.Now.Date;
            var date = value.Date;

            // Because the truncated date is compared, any time on DateTime.MinValue's day gives an
            // empty string.
            if (date <= DateTime.MinValue || date >= DateTime.MaxValue)
            {
                return string.Empty;
            }

            if (date == now)
            {
                // The localized pattern takes the time as 24-hour HH:mm in argument 0.
                return string.Format(Strings.DateTimeHelper_today_0_, value.ToString("HH:mm"));
            }

            if (date == now.AddDays(1))
            {
                return string.Format(Strings.DateTimeHelper_tomorrow_0_, value.ToString("HH:mm"));
            }

            if (date == now.AddDays(-1))
            {
                return string.Format(Strings.DateTimeHelper_yesterday_0_, value.ToString("HH:mm"));
            }

            var startOfWeek = date.AddDays(-(int)date.DayOfWeek);

            if (startOfWeek.Equals(now.AddDays(-(int)now.DayOfWeek).Date))
            {
                return value.ToString("dddd HH:mm");
            }

            return GetReadableDateTimeStringFarAway(value, date, now);
        }

        public static string ToReadableDateTimeString(this DateTime? value)
        {
            if (value != null)
            {
                return (value.Value).ToReadableDateTimeString();
            }

            return string.Empty;
        }

        private static string GetReadableDateStringFarAway(DateTime value,
            DateTime date,
            DateTime now)
        {
            // Subtracting the day number gives the last day of the previous month, so the two
            // sides are equal only when month and year match; for example, the 15th of a month and
            // the 3rd of the same month both map to one day.
            if (date.AddDays(-date.Day)
                .Equals(now.AddDays(-now.Day)))
            {
                return value.ToString("ddd dd MMM");
            }

            // date within 2 weeks from now
            if (date < now.AddDays(14) &&
                date > now.AddDays(-14))
            {
                return value.ToString("ddd dd MMM");
            }

            // Other dates get a numeric day-month-year form that includes the year.
            return value.ToString("dd-MM-yyyy");
        }

        private static string GetReadableDateTimeStringFarAway(DateTime value,
            DateTime date,
            DateTime now)
        {
            // Same month test as GetReadableDateStringFarAway; these formats only add HH:mm.
            if (date.AddDays(-date.Day)
                .Equals(now.AddDays(-now.Day)))
            {
                return value.ToString("ddd dd MMM HH:mm");
            }

            // date within 2 weeks from now
            if (date < now.AddDays(14) &&
                date > now.AddDays(-14))
            {
                return value.ToString("ddd dd MMM HH:mm");
            }

            return value.ToString("dd-MM-yyyy HH:mm");
        }
    }
}
