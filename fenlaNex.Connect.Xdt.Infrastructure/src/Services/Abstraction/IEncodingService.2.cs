/*
 * Contract for choosing an encoding from XDT lines and a key-to-encoding table; it returns false
 * when no encoding can be chosen.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace fenlaNex.Connect.Xdt.Infrastructure.Services.Abstraction
{
	public interface IEncodingService
	{
		bool TryGetEncoding(Func<IEnumerable<XdtLine>> getLines,
			IReadOnlyDictionary<string, Encoding> possibleEncodings, out Encoding encoding);
	}
}
