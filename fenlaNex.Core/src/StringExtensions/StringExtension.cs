using System.Collections.Generic;

namespace StringExtensions
{
    /// <summary>
    /// Stellt eine Lösung für den gleichzeitigen Split eines Strings mit mehreren Separatoren
    /// und einer maximalen Anzahl von Elementen dar.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Teilt einen String anhand der angegebenen Zeichen in ein Array dar. Die Anzahl der 
        /// resultierenden Unterstrings wird durch die angegebene Anzahl bestimmt.
        /// </summary>
        /// <param name="String">Der zu teilende String</param>
        /// <param name="Separator">Die zu untersuchenden Zeichen</param>
        /// <param name="Count">Maximale Anzahl der Unterstrings</param>
        /// <returns>Die Unterstrings oder leeres Array</returns>
        public static string[] Split(this string String, char[] Separator, int Count)
        {
            // Splits at most Count - 1 times, so at most Count parts result. For example, "a;b;c"
            // with ';' and Count 2 gives ["a", "b;c"].
            var _return = new List<string>();

            // With a Count of 1 or less the loop never runs, and the whole string is returned as
            // one element.
            for (int i = 0; i < Count - 1; i++)
            {
                var index = String.IndexOfAny(Separator);

                // If no separator is left, the pass adds nothing, so leftover passes cost only a
                // search.
                if (index > -1)
                {
                    _return.Add(String.Substring(0, index));
                    String = String.Substring(index + 1);
                }
            }

            // A trailing empty rest is dropped. For example, "a;" with Count 2 gives ["a"], and an
            // empty input gives an empty array.
            if (String.Length > 0)
                _return.Add(String);

            return _return.ToArray();
        }
    }
}
