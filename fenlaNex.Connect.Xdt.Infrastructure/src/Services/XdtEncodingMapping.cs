/*
 * Provides two fixed tables from string keys to Encoding instances, one named Gdt and one named
 * Ldt, built once in the static constructor.
 */
using System.Collections.Generic;
using System.Text;

namespace fenlaNex.Connect.Xdt.Infrastructure.Services
{
    public static class XdtEncodingMapping
    {
        static XdtEncodingMapping()
        {
            Gdt = new Dictionary<string, Encoding>
            {
                { "1", Encoding.ASCII },
                { "2", Encoding.GetEncoding(437) },
                { "3", Encoding.GetEncoding(1252) }
            };

            // Keys "1" and "2" match the Gdt table, but "3" differs: code page 1252 there,
            // ISO-8859-1 here. Key "4" exists only in this table.
            Ldt = new Dictionary<string, Encoding>
            {
                { "1", Encoding.ASCII },
                { "2", Encoding.GetEncoding(437) },
                { "3", Encoding.GetEncoding("ISO-8859-1") },
                { "4", Encoding.GetEncoding("ISO-8859-15") }
            };
        }

        public static IReadOnlyDictionary<string, Encoding> Gdt { get; private set; }
        public static IReadOnlyDictionary<string, Encoding> Ldt { get; private set; }
    }
}
