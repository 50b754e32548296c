using System;

namespace fenlaNex.Connect.GDT.BL.Export
{
    /// <summary>
    /// Informiert darüber, dass ein Muster ungültig ist.
    /// </summary>
    public class InvalidPatternException : Exception
    {
        /// <summary>
        /// Ruft den Teil des Musters ab, welcher Fehlerhaft ist.
        /// </summary>
        public string ErrorPart { get; private set; }

        /// <summary>
        /// Ruft den Index des Musters ab.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Ruft die Länge des Teils des Musters ab.
        /// </summary>
        public int Length { get; private set; }

        /// <summary>
        /// Ruft das fehlerhafte Muster ab.
        /// </summary>
        public string Pattern { get; private set; }

        /// <summary>
        /// Carries the whole pattern together with the faulty part, its start index and its length,
        /// so a caller can point to the exact span in the pattern text. The base message is left at
        /// its default.
        /// </summary>
        public InvalidPatternException(string pattern, string errorPart, int index, int length) 
        {
            Pattern = pattern;
            ErrorPart = errorPart;
            Index = index;
            Length = length;
        }
    }
}
