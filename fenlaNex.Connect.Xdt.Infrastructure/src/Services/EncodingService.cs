/*
 * Determines a file's encoding from its encoding fields. It keeps the lines whose field is "9106"
 * or "9206", ignoring case, and looks up the last one's value in the caller's table. No such
 * field, an empty value or an unknown key all return false with encoding null. Only the
 * missing-field and multiple-field cases are logged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Connect.Xdt.Infrastructure.Services.Abstraction;
using log4net;

namespace fenlaNex.Connect.Xdt.Infrastructure.Services
{
    public class EncodingService : IEncodingService
    {
        private readonly ILog _logger;

        private static readonly string[] EncodingXdtFields = {
            "9106",
            "9206"
        };

        public EncodingService(ILog logger)
        {
            _logger = logger;
        }

        public bool TryGetEncoding(
                    System.Func<IEnumerable<XdtLine>> getLines,
                    IReadOnlyDictionary<string, Encoding> possibleEncodings,
                    out Encoding encoding)
        {
            encoding = null;

            // getLines is invoked once, and the result is materialised so that Length and Last
            // work on one snapshot.
            var lines = getLines()
                .Where(line => EncodingXdtFields.Contains(
                        line.Field,
                        System.StringComparer.OrdinalIgnoreCase))
                .ToArray();
            if (lines.Length == 0)
            {
                _logger.InfoFormat("Keine Kodierungsangabe in GDT-Datei gefunden.");
                return false;
            }

            string encodingValue = lines.Last().Value;
            if (lines.Length > 1)
            {
                _logger.InfoFormat(
                    "Mehr als eine Kodierungsangabe in GDT-Datei gefunden ("
                    + string.Join(", ", lines.Select(x => x.ToString()))
                    + "). Nutze letzte Angabe '" + encodingValue + "'.");
            }

            // The lookup uses the dictionary's own comparer; e.g. the value "3" against
            // XdtEncodingMapping.Gdt gives code page 1252.
            if (string.IsNullOrEmpty(encodingValue)
                    || !possibleEncodings.TryGetValue(encodingValue, out var encodingFromConfig))
            {
                return false;
            }

            encoding = encodingFromConfig;
            return true;
        }
    }
}
