/*
 * Formats a byte count as a scaled number followed by the upper-cased SizeUnit name, choosing the
 * unit itself when none is passed.
 */
using System;
using System.Linq;
using fenlaNex.Core.Common;

namespace fenlaNex.Core.Extensions
{
    public static class IntExtensions
    {
        public static string ToSizeString(this int value, SizeUnit? unit = null)
        {
            if (unit == null)
            {
                int exponent = 0;
                var remaining = (decimal)value;
                var maxExponent = ((SizeUnit[])Enum.GetValues(typeof(SizeUnit))).Cast<int>().Max();
                // Moves up one unit per 1024 while the rounded quotient is at least 1, capped by
                // the largest SizeUnit value; 1536 stops at exponent 1 and prints 1.5.
                while (Math.Round(remaining / 1024) >= 1 && maxExponent > exponent)
                {
                    remaining /= 1024;
                    exponent++;
                }

                unit = (SizeUnit)exponent;
            }

            return string.Format("{0:#.##} {1}", value / Math.Pow(1024, (long)unit.Value), unit.ToString().ToUpper());
        }
    }
}
