/*
 * Lists the encodings offered for LDT input: ASCII, code pages 437 and 850, ISO-8859-1,
 * ISO-8859-15 and UTF-8.
 */
using System.Collections.Generic;
using System.Text;

namespace fenlaNex.Connect.LDT.BL.Import
{
    public static class LdtEncoding
    {
        /// <summary>
        /// ImportPlugin keeps this order when it copies the list into its AvailableEncodings array.
        /// </summary>
        public static readonly IReadOnlyList<Encoding> LdtEncodingTable = new List<Encoding>()
            {
                System.Text.Encoding.ASCII,
                System.Text.Encoding.GetEncoding(437),
                System.Text.Encoding.GetEncoding(850),
                System.Text.Encoding.GetEncoding("ISO-8859-1"),
                System.Text.Encoding.GetEncoding("ISO-8859-15"),
                System.Text.Encoding.GetEncoding("UTF-8")
            };
    }
}
