/*
 * Converts between DateTime and Unix-epoch timestamps in seconds or milliseconds, measuring the
 * current time in UTC and returning parsed timestamps as local time.
 */
using System;

namespace Telvenor.Core.Utilities
{
    public class DateTimeUtils
    {
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long GetCurrentUnixTimestampMillis()
        {
            DateTime now = DateTime.Now;
            var nowUtc = now.ToUniversalTime();
            // The cast truncates toward zero, so an elapsed 1234.9 ms gives 1234.
            return (long) (nowUtc - UnixEpoch).TotalMilliseconds;
        }

        public static long GetCurrentUnixTimestamp()
        {
            DateTime now = DateTime.Now;
            var nowUtc = now.ToUniversalTime();
            return (long) (nowUtc - UnixEpoch).TotalSeconds;
        }

        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            // Unix timestamp is seconds past epoch
            System.DateTime dtDateTime = UnixEpoch.AddSeconds(unixTimeStamp).ToLocalTime();
            return dtDateTime;
        }

        public static DateTime JavaTimeStampToDateTime(double javaTimeStamp)
        {
            // Java timestamp is milliseconds past epoch
            System.DateTime dtDateTime = UnixEpoch.AddMilliseconds(javaTimeStamp).ToLocalTime();
            return dtDateTime;
        }
    }
}
