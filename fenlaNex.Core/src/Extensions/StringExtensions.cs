/*
 * Returns the input trimmed, or defaultValue (null unless passed) when it is null, empty or only
 * whitespace.
 */
using System;

namespace fenlaNex.Core.Extensions
{
    public static class StringExtensions
    {
        public static string TrimAndDefaultIfEmpty(this string value, string defaultValue = null)
        {
            return !String.IsNullOrWhiteSpace(value) ? value.Trim() : defaultValue;
        }
    }
}
