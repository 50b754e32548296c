/*
 * Finds a text encoding from a record's encoding field, 9106 or 9206. TryGetEncoding scans all
 * lines from the delegate and uses the value of the last matching line as a key into the caller's
 * table. It returns false with a null encoding when there is no such field, the value is empty or
 * the key is unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using fenlaNex.Connect.Xdt.Infrastructure.Services.Abstraction;
using log4net;

namespace fenlaNex.Connect.Xdt.Infrastructure.Services
{
	public class EncodingService : IEncodingService
	{
		private static readonly string[] EncodingXdtFields = {"9106", "9206"};
		private readonly ILog _logger;

		public EncodingService(ILog logger)
		{
			_logger = logger;
		}

		public bool TryGetEncoding(Func<IEnumerable<XdtLine>> getLines,
			IReadOnlyDictionary<string, Encoding> possibleEncodings, out Encoding? encoding)
		{
			encoding = null;
			
			var lines = getLines().Where(line => EncodingXdtFields.Contains(line.Field, StringComparer.OrdinalIgnoreCase))
				.ToArray();
			if (lines.Length == 0)
			{
				_logger.InfoFormat("Keine Kodierungsangabe in GDT-Datei gefunden.");
				return false;
			}

			// When several encoding lines exist, the last one wins; the others are only logged.
			var encodingValue = lines.Last().Value;
			if (lines.Length > 1)
			{
				_logger.InfoFormat($"Mehr als eine Kodierungsangabe in GDT-Datei gefunden ({string.Join(", ", lines.Select(x => x.ToString()))}). Nutze letzte Angabe '{encodingValue}'.");
			}

			// Example: the value "3" looked up in XdtEncodingMapping.Gdt gives code page 1252.
			if (string.IsNullOrEmpty(encodingValue) ||
			    !possibleEncodings.TryGetValue(encodingValue, out var e))
			{
				return false;
			}
			
			encoding = e;
			return true;
		}
	}
}
