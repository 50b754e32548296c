/*
 * Provides two fixed tables from the XDT encoding-field value to an Encoding, one for GDT and one
 * for LDT, in the shape TryGetEncoding expects. Both are filled once by the static constructor.
 * They agree on keys "1" and "2"; key "3" differs, and only LDT has "4".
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
				{"1", Encoding.ASCII},
				{"2", Encoding.GetEncoding(437)},
				{"3", Encoding.GetEncoding(1252)}
			};

			Ldt = new Dictionary<string, Encoding>
			{
				{"1", Encoding.ASCII},
				{"2", Encoding.GetEncoding(437)},
				{"3", Encoding.GetEncoding("ISO-8859-1")}, // equal to latin-1
				{"4", Encoding.GetEncoding("ISO-8859-15")} // latin-9 (aka latin-0)
			};
		}

		public static IReadOnlyDictionary<string, Encoding> Gdt { get; private set; }

		public static IReadOnlyDictionary<string, Encoding> Ldt { get; private set; }
	}
}
