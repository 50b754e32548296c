/*
 * Maps .NET encodings to the short code strings kept for them; ISO-8859-1 and UTF-8 both map to an
 * empty code.
 */
using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
namespace fenlaNex.Connect.GDT.BL.Common
{
    /// <summary>
    /// Two encodings share "3" and two share the empty code, so a lookup from code back to encoding
    /// is not unique.
    /// </summary>
    public static class GdtEncoding
    {
        /// <summary>
        /// Liefert eine Zuordnungstabelle von Zeichenkodierung zu GDT-Kuerzeln.
        /// </summary>
        public static readonly IReadOnlyDictionary<Encoding, string> GdtEncodingMappingTable = new Dictionary<Encoding, string>
        {
            { Encoding.ASCII, "1" },
            { Encoding.GetEncoding(437), "2" },
            { Encoding.GetEncoding(850), "3" },
            { Encoding.GetEncoding("ISO-8859-1"), "" },
            { Encoding.GetEncoding("ISO-8859-15"), "3" },
            { Encoding.UTF8, "" },
        };
    }
}
