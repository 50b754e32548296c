/*
 * Abstracts choosing a text encoding from an XDT file's lines and a keyed table of accepted
 * encodings.
 */
using System.Collections.Generic;
using System.Text;

namespace fenlaNex.Connect.Xdt.Infrastructure.Services.Abstraction
{
    public interface IEncodingService
    {
        bool TryGetEncoding(
                    System.Func<IEnumerable<XdtLine>> getLines,
                    IReadOnlyDictionary<string, Encoding> possibleEncodings,
                    out Encoding encoding);
    }
}
