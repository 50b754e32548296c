/*
 * Date helpers used as extension methods. They cover midnight-aware formatting, quarter number and
 * bounds, week start, age in whole years, end of day and cutting off sub-second ticks.
 */
using System;

namespace fenlaNex.Core.Extensions
{
    public static class DateTimeExtensions
    {
        public static string ToStringWithoutZeroTime(this DateTime value)
        {
            // Exactly midnight prints only the short date ("d"), and any other time uses short
            // date plus short time ("g"), both in the current culture.
            if (value.TimeOfDay == TimeSpan.Zero)
            {
                return string.Format("{0:d}", value);
            }
            return string.Format("{0:g}", value);
        }

        public static int GetQuarter(this DateTime date)
        {
            // Integer division maps months 1–3 to 1 and 10–12 to 4, e.g. month 5 gives 7 / 3 = 2.
            return (date.Month + 2) / 3;
        }

        public static DateTime GetEndOfQuarter(this DateTime date)
        {
            var result = date.Date;
            result = result.AddDays(1 - date.Day);
            // For the 17th of month 5: back to the 1st, then add 3 - (4 % 3) = 2 months to the 1st
            // of month 7; minus 1 ms gives the last instant of month 6.
            result = result.AddMonths(3 - ((date.Month - 1) % 3));
            return result.AddMilliseconds(-1);
        }

        public static DateTime GetStartOfQuarter(this DateTime date)
        {
            return new DateTime(date.Year, 3 * date.GetQuarter() - 2, 1);
        }

        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek firstDayOfWeek)
        {
            // Adding 7 keeps the value in 0..6: a Monday with Saturday as first day gives (7 + 1 -
            // 6) % 7 = 2 days back.
            int diff = (7 + (dt.DayOfWeek - firstDayOfWeek)) % 7;
            return dt.AddDays(-1 * diff).Date;
        }

        public static int? CalculateAge(this DateTime? dateOfBirth)
        {
            return CalculateAge(dateOfBirth, DateTime.Now);
        }

        public static int? CalculateAge(this DateTime? dateOfBirth, DateTime referenceDate)
        {
            if (dateOfBirth == null)
            {
                return null;
            }

            var now = dateOfBirth.Value;

            int result = referenceDate.Year - now.Year;

            // Subtracts one year while the birth month and day are not yet reached; a birthday on
            // day 29 of month 2 counts from the 1st of month 3 in non-leap years.
            if (referenceDate.Month < now.Month)
            {
                result--;
            }
            else if (referenceDate.Month == now.Month && referenceDate.Day < now.Day)
            {
                result--;
            }

            return result;
        }

        public static DateTime EndOfDay(this DateTime dateTime)
        {
            var result = dateTime.Date;
            result = result.AddDays(1);
            // Yields 23:59:59 with zero milliseconds, whereas GetEndOfQuarter subtracts only one
            // millisecond.
            return result.AddSeconds(-1);
        }

        public static DateTime TrimMilliseconds(this DateTime dt) 
        {
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0, dt.Kind);
        }

    }
}
