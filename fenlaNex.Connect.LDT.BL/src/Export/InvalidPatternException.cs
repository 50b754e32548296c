/*
 * Exception that records a rejected pattern, the failing part and where that part sits in the
 * pattern by start index and length; it sets no message of its own.
 */
using System;

namespace fenlaNex.Connect.LDT.BL.Export
{
    public class InvalidPatternException : Exception
    {
        public string Pattern { get; private set; }
        public string ErrorPart { get; private set; }
        public int Index { get; private set; }
        public int Length { get; private set; }

        public InvalidPatternException(string pattern, string errorPart, int index, int length)
        {
            Pattern = pattern;
            ErrorPart = errorPart;
            Index = index;
            Length = length;
        }
    }
}
