/*
 * Exception carrying a rejected pattern, its offending part, and that part's Index and Length; no
 * message is passed to the base Exception.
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
