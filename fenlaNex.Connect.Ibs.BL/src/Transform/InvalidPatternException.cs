/*
 * Reports a file name pattern token that has no mapping. It carries the whole pattern, the
 * offending token, and the token's Index and Length within the pattern.
 */
namespace fenlaNex.Connect.Ibs.BL.Transform
{
    using System;

    public class InvalidPatternException : Exception
    {
        public string Pattern { get; private set; }

        public string ErrorPart { get; private set; }

        public int Index {get; private set; }

        public int Length {get; private set; }

        public InvalidPatternException(string pattern, string errorPart, int index, int length)
        {
            this.Pattern = pattern;
            this.ErrorPart = errorPart;
            this.Index = index;
            this.Length = length;
        }
    }
}
