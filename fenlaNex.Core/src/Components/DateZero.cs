/*
 * Represents a calendar date whose year, month or day may each be unknown, with zero standing for
 * unknown. The value is stored in a DateTime with 1 in place of each unknown part, plus three
 * flags that remember which parts were zero, and Year, Month and Day read 0 back from those flags.
 * Parsing follows the culture's short date pattern and falls back to DateTime parsing and an
 * ISO-like split. Formatting fills a culture format with the parts, so unknown parts print as
 * zeros. Comparison uses only the stored DateTime, while equality also needs matching flags.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;

namespace fenlaNex.Core.Components
{
    [JsonConverter(typeof(DateZeroJsonConverter))]
    [TypeConverter(typeof(DateZeroConverter))]
    public class DateZero : IFormattable, IComparable, IComparable<DateTime>, IEquatable<DateTime>, IComparable<DateZero>, IEquatable<DateZero>
    {
        /// <summary>
        /// Always a valid DateTime; each unknown part holds 1, so new DateZero(1980, 0, 15) stores
        /// 15 January 1980 with monthZero set.
        /// </summary>
        protected DateTime _date;
        private bool dayZero;
        private bool monthZero;
        private bool yearZero;

        public bool DayZero => this.dayZero;
        public bool MonthZero => this.monthZero;
        public bool YearZero => this.yearZero;

        public int Year
        {
            get
            {
                return this.yearZero ? 0 : this._date.Year;
            }
            // The date is rebuilt from the stored month and day, so setting 1981 while holding 29
            // February throws ArgumentOutOfRangeException; 0 stores 1 and sets yearZero.
            set
            {
                this.yearZero = value == 0;
                this._date = new DateTime(this.yearZero ? 1 : value, this._date.Month, this._date.Day);
            }
        }

        public int Month
        {
            get
            {
                return this.monthZero ? 0 : this._date.Month;
            }
            // The stored day is kept, so setting 2 while the day is 31 throws; fill an instance by
            // setting Month before Day.
            set
            {
                this.monthZero = value == 0;
                this._date = new DateTime(this._date.Year, this.monthZero ? 1 : value, this._date.Day);
            }
        }

        public int Day
        {
            get
            {
                return this.DayZero ? 0 : this._date.Day;
            }
            set
            {
                this.dayZero = value == 0;
                this._date = new DateTime(this._date.Year, this._date.Month, this.dayZero ? 1 : value);
            }
        }

        public bool IsUnknown
        {
            get
            {
                return this.yearZero && this.monthZero && this.dayZero;
            }
            // Assigning marks all three parts unknown and resets the stored date to 1 January
            // 0001.
            set
            {
                this.yearZero = true;
                this.monthZero = true;
                this.dayZero = true;
                this._date = new DateTime(1, 1, 1);
            }
        }

        /// <summary>
        /// Leaves default(DateTime), 1 January 0001, with no flag set, so the instance counts as a
        /// fully known date.
        /// </summary>
        public DateZero()
        {
        }

        /// <summary>
        /// Each zero part is flagged and replaced by 1; other values go to DateTime, which throws
        /// ArgumentOutOfRangeException for dates such as (1980, 2, 30).
        /// </summary>
        public DateZero(int year, int month, int day)
        {
            this.yearZero = year == 0;
            this.monthZero = month == 0;
            this.dayZero = day == 0;
            this._date = new DateTime(this.yearZero ? 1 : year, this.monthZero ? 1 : month, this.dayZero ? 1 : day);
        }

        /// <summary>
        /// Keeps the full DateTime including time of day, which comparisons and time formats then
        /// take into account.
        /// </summary>
        public DateZero(DateTime dt)
        {
            this.yearZero = false;
            this.monthZero = false;
            this.dayZero = false;
            this._date = dt;
        }

        /// <summary>
        /// Null or fully unknown gives null; a partly unknown date gives the stored DateTime with 1
        /// in the unknown parts, e.g. (1980, 0, 15) becomes 15 January 1980.
        /// </summary>
        public static explicit operator DateTime?(DateZero dtz)
        {
	        return dtz?.IsUnknown == true
		        ? (DateTime?)null
		        : dtz?._date;
        }

        public static explicit operator DateZero(DateTime? dt)
        {
            if (dt.HasValue)
                return new DateZero(dt.Value);
            else
                return null;
        }

        public override string ToString()
        {
            return ToString("d");
        }

        public string ToString(string format)
        {
            return this.ToString(format, System.Globalization.CultureInfo.CurrentCulture);
        }

        public string ToShortDateString()
        {
            return ToString("d");
        }

        /// <summary>
        /// Any exception from Parse, including the one for two-digit-year patterns, gives false and
        /// null; a null input gives true with null, because Parse returns null for it.
        /// </summary>
        public static bool TryParse(string v, out DateZero date)
        {
            try
            {
                date = Parse(v);
                return true;
            }
            catch
            {
                date = null;
                return false;
            }
        }

        public static DateZero Parse(string value)
        {
            return Parse(value, System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// Reads the parts by position according to the culture's short date pattern; when that
        /// fails, it tries DateTime.TryParse under the current thread culture, not the given one,
        /// and then TryIsoParse.
        /// </summary>
        public static DateZero Parse(string value, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var pattern = ((System.Globalization.DateTimeFormatInfo)culture.GetFormat(typeof(System.Globalization.DateTimeFormatInfo)))?.ShortDatePattern;
            // Every pattern character other than d, M and y splits the value: "dd.MM.yyyy" gives
            // just '.', and "M/d/yyyy" gives just '/'.
            var delimittingChars = pattern.Where(c => !new[] { 'd', 'M', 'y' }.Contains(c)).Distinct().ToArray();

            // Token positions: "dd.MM.yyyy" gives year 6, month 3 and day 0; "M/d/yyyy" gives 4, 0
            // and 2.
            var yearIndex = pattern.IndexOf("yyyy");
            var monthIndex = pattern.IndexOf("MM") > -1 ? pattern.IndexOf("MM") : (pattern.IndexOf("MMM") > -1 ? pattern.IndexOf("MMM") : pattern.IndexOf("M"));
            var dayIndex = pattern.IndexOf("dd") > -1 ? pattern.IndexOf("dd") : pattern.IndexOf("d");

            // A pattern with only a two-digit year is rejected before any value is read.
            if (yearIndex == -1 && pattern.IndexOf("yy") > -1)
            {
                throw new NotImplementedException(String.Format("How should i convert {0} to a four-diggit year?", pattern));
            }

            // Sorting the positions gives the order in which the parts appear in the text, and
            // each slot pairs a position with a value still to be filled; "dd.MM.yyyy" yields day,
            // month, year.
            var order = new[] { yearIndex, monthIndex, dayIndex }.OrderBy(x => x).Select(x => (x, 0)).ToArray();
            // Space also splits, so "15.05.1980 10:30" yields four parts, and the loop's Math.Min
            // keeps the fourth out of the three slots.
            var valueParts = value.Split(delimittingChars.Concat(new[] {' '}).ToArray(), StringSplitOptions.RemoveEmptyEntries);
            // Fewer than three parts, such as "1980-05-15" under a '.' pattern, cannot be placed
            // by position, so parsing of the whole value decides.
            if (valueParts.Length < 3)
            {
	            if (DateTime.TryParse(value, out var dateTime))
	            {
		            return new DateZero(dateTime.Year, dateTime.Month, dateTime.Day);
	            }
	            else if (TryIsoParse(value, out var result))
	            {
		            return result;
	            }
	            else
	            {
		            throw new InvalidOperationException();
	            }
            }

            for (int i = 0; i < Math.Min(valueParts.Length, order.Length); i++)
            {
	            var curr = valueParts[i].Trim();
	            if (curr.Length == 0 && valueParts[i].Length > 0)
	            {
		            if (order.ElementAt(i).Item1 == monthIndex)
		            {
			            var realMonth = Array.IndexOf(culture.DateTimeFormat.AbbreviatedMonthNames, valueParts[i]);
			            //realmonth will be -1 if cannot find a month representation
			            if (realMonth > -1)
			            {
				            curr = (realMonth + 1).ToString();
			            }
		            }
	            }

	            // A numeric part fills its slot; the first part that is not numeric abandons
	            // positional reading and hands the whole value to the fallbacks.
	            if (curr.Length > 0 && int.TryParse(curr, out var currentValue))
	            {
		            order.SetValue((order.ElementAt(i).Item1, currentValue), i);
	            }
	            else if (DateTime.TryParse(value, out var dateTime))
	            {
		            return new DateZero(dateTime.Year, dateTime.Month, dateTime.Day);
	            }
	            else if (TryIsoParse(value, out var result))
	            {
		            return result;
	            }
	            else
	            {
		            throw new InvalidOperationException("Could not translate date-part to number ('" + valueParts[i].Trim() + "' - " + pattern + ")");
	            }
            }

            // Each slot is found again by its pattern position, so (0,15), (3,5), (6,1980) yield
            // day 15, month 5 and year 1980.
            var year = order.Single(x => x.Item1 == yearIndex).Item2;
            var month = order.Single(x => x.Item1 == monthIndex).Item2;
            var day = order.Single(x => x.Item1 == dayIndex).Item2;
            // A year of 0 stays 0, so it is kept unknown. Otherwise the culture calendar is
            // applied to the year. For example, "15.05.0000" gives 15 May with the year unknown.
            if (year > 0)
            {
                year = culture.DateTimeFormat.Calendar.ToFourDigitYear(year);
            }

            // Out-of-range numbers such as "31.02.1980" make the constructor throw; the same
            // fallbacks then get a chance, and if both fail the original exception is rethrown.
            try
            {
	            return new DateZero(year, month, day);
            }
            catch (ArgumentOutOfRangeException)
            {
	            if (DateTime.TryParse(value, out var dateTime))
	            {
		            return new DateZero(dateTime.Year, dateTime.Month, dateTime.Day);
	            }
	            else if (TryIsoParse(value, out var result))
	            {
		            return result;
	            }
	            else
	            {
		            throw;
	            }
            }
        }

        /// <summary>
        /// Splits on '-', ' ', 'T' and '.' and reads the first three parts as year, month and day,
        /// so "1980-00-00T00:00:00" gives a date with month and day unknown.
        /// </summary>
        private static bool TryIsoParse(string value, out DateZero dateZeroResult)
        {
	        var parts = value.Split('-', ' ', 'T', '.');
	        if (parts.Length >= 3)
	        {
		        try
		        {
			        // The setters run in year, month, day order on a default instance, so Day's
			        // range check uses the final year and month; any parse or range failure ends
			        // in false.
			        dateZeroResult = new DateZero
			        {
				        Year = int.Parse(parts[0]),
				        Month = int.Parse(parts[1]),
				        Day = int.Parse(parts[2])
			        };
			        return true;
		        }
		        catch
		        {
			        // no further handling
		        }
	        }

	        dateZeroResult = null;
	        return false;
        }

        /// <summary>
        /// Compares the stored DateTime, so unknown parts count as 1: (1980, 0, 0) compares like 1
        /// January 1980.
        /// </summary>
        public int CompareTo(DateTime other)
        {
            return this._date.CompareTo(other);
        }

        /// <summary>
        /// Compare another DateZero instance to this one
        /// </summary>
        /// <param name="other">Another DateZero</param>
        /// <returns>-1, 0, +1 depending on less, equal or greater</returns>
        public int CompareTo(DateZero other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            return this._date.CompareTo(other._date);
        }

        /// <summary>
        /// Null or any other type throws ArgumentException.
        /// </summary>
        public int CompareTo(object other)
        {
            var asZero = other as DateZero;
            if (asZero != null)
                return CompareTo(asZero);
            else if (other is DateTime)
                return CompareTo((DateTime)other);
            else
                throw new ArgumentException("Object is neither of type DateZero nor of type DateTime", "other");
        }

        /// <summary>
        /// (1980, 0, 1) and (1980, 1, 1) store the same DateTime but differ in monthZero, so they
        /// are not equal.
        /// </summary>
        public bool Equals(DateZero other)
        {
            if (other == null)
                return false;
            return this._date.Equals(other._date) && this.YearZero == other.YearZero && this.MonthZero == other.MonthZero && this.DayZero == other.DayZero;
        }

        public bool Equals(DateTime other)
        {
            return this._date.Equals(other) && !this.YearZero && !this.MonthZero && !this.DayZero;
        }

        public override bool Equals(object other)
        {
            var asZero = other as DateZero;
            if (asZero != null)
                return Equals(asZero);
            else if (other is DateTime)
                return Equals((DateTime)other);
            else
                return false;
        }

        /// <summary>
        /// Uses only the stored DateTime; values that Equals treats as equal share it, so their
        /// hashes agree.
        /// </summary>
        public override int GetHashCode()
        {
            return this._date.GetHashCode();
        }

        /// <summary>
        /// Fully known dates format normally. Otherwise a probe date, 23 December 9876 at 21:45:56,
        /// is formatted with the same format and provider, and its digits are swapped for numbered
        /// placeholders to build a composite format string. That string is then filled with Year,
        /// Month, Day and the stored time, so under de-DE "d" the probe "23.12.9876" becomes
        /// "{2:00}.{1:00}.{0:0000}", and (1980, 0, 15) prints "15.00.1980".
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (!this.YearZero && !this.DayZero && !this.MonthZero)
            {
	            return string.IsNullOrWhiteSpace(format)
		            ? this._date.ToString(formatProvider)
		            : this._date.ToString(format, formatProvider);
            }

            //this one is supposed to have no matching pattern...
            var dt = new DateTime(9876, 12, 23, 21, 45, 56);
            string formattedDateZero = string.IsNullOrWhiteSpace(format)
	            ? dt.ToString(formatProvider)
	            : dt.ToString(format, formatProvider);

            // Only the first occurrence of each number is replaced; a field missing from the
            // output, such as the hour 21 that a 12-hour clock shows as 9, is left as it is.
            if (!(formattedDateZero.IndexOf("9876") < 0))
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf("9876")) + "{0:0000}" + formattedDateZero.Substring(formattedDateZero.IndexOf("9876")+4);
            if (!(formattedDateZero.IndexOf("12") < 0))
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf("12")) + "{1:00}" + formattedDateZero.Substring(formattedDateZero.IndexOf("12")+2);
            // Month names are handled in a separate step because formats that spell out the month
            // contain no "12" to replace.
            formattedDateZero = FormatTheMonth(dt, formattedDateZero, formatProvider, "{1:00}");
            if (!(formattedDateZero.IndexOf("23") < 0))
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf("23")) + "{2:00}" + formattedDateZero.Substring(formattedDateZero.IndexOf("23")+2);
            // Weekday names exist only when year, day and month are known. Otherwise the name is
            // replaced by the numeric day placeholder.
            formattedDateZero = FormatTheDay(dt, formattedDateZero, formatProvider, "{2:00}");
            if (!(formattedDateZero.IndexOf("21") < 0))
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf("21")) + "{3:00}" + formattedDateZero.Substring(formattedDateZero.IndexOf("21")+2);
            if (!(formattedDateZero.IndexOf("45") < 0))
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf("45")) + "{4:00}" + formattedDateZero.Substring(formattedDateZero.IndexOf("45")+2);
            if (!(formattedDateZero.IndexOf("56") < 0))
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf("56")) + "{5:00}" + formattedDateZero.Substring(formattedDateZero.IndexOf("56")+2);
            return string.Format(formattedDateZero, this.Year, this.Month, this.Day, this._date.Hour, this._date.Minute, this._date.Second);
        }

        /// <summary>
        /// The full month name is tried before the abbreviation, which is often its prefix;
        /// replacing the abbreviation first would leave a fragment such as "ember".
        /// </summary>
        private string FormatTheMonth(DateTime dt, string formattedDateZero, IFormatProvider formatProvider, string placeHolder)
        {
            var formatToCheck = "MMMM";
            var monthStr = dt.ToString(formatToCheck, formatProvider);
            if (formattedDateZero.Contains(monthStr))
            {
                formattedDateZero = FormatForMonthFormat(formattedDateZero, formatProvider, placeHolder, formatToCheck, monthStr);
            }
            else
            {
                formatToCheck = "MMM";
                monthStr = dt.ToString(formatToCheck, formatProvider);
                if (formattedDateZero.Contains(monthStr))
                {
                    formattedDateZero = FormatForMonthFormat(formattedDateZero, formatProvider, placeHolder, formatToCheck, monthStr);
                }
            }

            return formattedDateZero;
        }

        /// <summary>
        /// An unknown month becomes the {1:00} placeholder, later printed as 00; a known month
        /// becomes its real name in the same format.
        /// </summary>
        private string FormatForMonthFormat(string formattedDateZero, IFormatProvider formatProvider, string placeHolder, string formatToCheck, string monthStr)
        {
            if (this.MonthZero)
            {
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf(monthStr)) + placeHolder + formattedDateZero.Substring(formattedDateZero.IndexOf(monthStr) + monthStr.Length);
            }
            else
            {
                // Day 23 is only used to build a valid DateTime for rendering the month name. The
                // stored year is used, which holds 1 when the year is unknown.
                var myDt = new DateTime(this._date.Year, this.Month, 23, 21, 45, 56);
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf(monthStr)) + myDt.ToString(formatToCheck, formatProvider) + formattedDateZero.Substring(formattedDateZero.IndexOf(monthStr) + monthStr.Length);
            }

            return formattedDateZero;
        }

        /// <summary>
        /// The full weekday name is tried before the abbreviation, for the same prefix reason as
        /// with months.
        /// </summary>
        private string FormatTheDay(DateTime dt, string formattedDateZero, IFormatProvider formatProvider, string placeHolder)
        {
            var formatToCheck = "dddd";
            var dayStr = dt.ToString(formatToCheck, formatProvider);
            if (formattedDateZero.Contains(dayStr))
            {
                formattedDateZero = FormatForDayFormat(formattedDateZero, formatProvider, placeHolder, formatToCheck, dayStr);
            }
            else
            {
                formatToCheck = "ddd";
                dayStr = dt.ToString(formatToCheck, formatProvider);
                if (formattedDateZero.Contains(dayStr))
                {
                    formattedDateZero = FormatForDayFormat(formattedDateZero, formatProvider, placeHolder, formatToCheck, dayStr);
                }
            }

            return formattedDateZero;
        }

        private string FormatForDayFormat(string formattedDateZero, IFormatProvider formatProvider, string placeHolder, string formatToCheck, string dayStr)
        {
            if (!this.YearZero && !this.DayZero && !this.MonthZero)
            {
                var myDt = new DateTime(this.Year, this.Month, this.Day, 21, 45, 56);
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf(dayStr)) + myDt.ToString(formatToCheck, formatProvider) + formattedDateZero.Substring(formattedDateZero.IndexOf(dayStr) + dayStr.Length);
            }
            else
            {
                formattedDateZero = formattedDateZero.Substring(0, formattedDateZero.IndexOf(dayStr)) + placeHolder + formattedDateZero.Substring(formattedDateZero.IndexOf(dayStr) + dayStr.Length);
            }

            return formattedDateZero;
        }

        /// <summary>
        /// Casting d1 to object makes the null case a reference comparison rather than a call back
        /// into this operator: null == null is true, and null == date is false.
        /// </summary>
        public static bool operator ==(DateZero d1, DateZero d2)
        {
	        return d1?.Equals(d2) ?? (object)d1 == d2;
        }

        public static bool operator !=(DateZero d1, DateZero d2)
        {
	        return !(d1?.Equals(d2) ?? (object)d1 == d2);
        }
    }
}
