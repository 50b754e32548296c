/*
 * Lists the text encodings offered for LDT input, in this order: ASCII, code pages 437 and 850,
 * ISO-8859-1, ISO-8859-15 and UTF-8.
 */
using System.Collections.Generic;
using System.Text;

namespace fenlaNex.Connect.LDT.BL.Import
{
    public static class LdtEncoding
    {
        public static readonly IReadOnlyList<Encoding> LdtEncodingTable = new List<Encoding>
        {
            Encoding.ASCII,
            Encoding.GetEncoding(437),
            Encoding.GetEncoding(850),
            Encoding.GetEncoding("ISO-8859-1"),
            Encoding.GetEncoding("ISO-8859-15"),
            Encoding.GetEncoding("UTF-8"),
        };
    }
}
