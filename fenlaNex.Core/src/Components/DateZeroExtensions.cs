/*
 * Computes a whole-year age from a DateZero against now or a given reference date; null gives
 * null, and so does an unknown year, because Year then reads 0.
 */
using System;

namespace fenlaNex.Core.Components
{
    public static class DateZeroExtensions
    {
        public static int? CalculateAge(this DateZero value)
        {
            return value.CalculateAge(DateTime.Now);
        }

        public static int? CalculateAge(this DateZero value, DateTime referenceDate)
        {
	        if (value == null || value.Year < DateTime.MinValue.Year || value.Year > DateTime.MaxValue.Year)
	        {
		        return null;
	        }

			var result = referenceDate.Year - value.Year;
            // An unknown month or day never triggers the decrement: (1980, 5, 15) on 10 May 2020
            // gives 39, while (1980, 5, 0) gives 40.
            if (referenceDate.Month < value.Month)
	            result--;
            else if (!value.MonthZero && referenceDate.Month == value.Month && !value.DayZero && referenceDate.Day < value.Day)
	            result--;
            
			return result;
		}
    }
}
