using System.Text;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge
{
	/// <summary>
	/// Represents a parsed LDT document with metadata and content offsets.
	/// </summary>
	public sealed class LdtDocument
	{
		/// <summary>
		/// Gets the source stream containing the actual LDT data.
		/// </summary>
		public ILdtSource Source { get; }

		/// <summary>
		/// Gets the detected LDT version/type of this document.
		/// </summary>
		public LdtVersion Version { get; }

		/// <summary>
		/// Gets the detected or assumed encoding of the source data.
		/// </summary>
		public Encoding SourceEncoding { get; }

		/// <summary>
		/// Gets the encoding used for grouping key comparison.
		/// </summary>
		public Encoding GroupKeyEncoding { get; }

		/// <summary>
		/// Gets the parsed header information.
		/// </summary>
		public LdtHeader Header { get; }

		/// <summary>
		/// Gets the byte offset where the document body starts.
		/// </summary>
		public long BodyStartOffset { get; }

		/// <summary>
		/// Gets the byte offset where the document body ends and footer begins.
		/// </summary>
		public long FooterStartOffset { get; }
		
		/// <summary>
		/// Gets the byte offset where the document ends.
		/// </summary>
		public long EndOffset { get; }

		/// <summary>
		/// Gets a value indicating whether the document was successfully parsed.
		/// </summary>
		public bool IsValid { get; }

		/// <summary>
		/// Stores the values as given, with no checks. Going by the offset meanings, bodyStart ≤
		/// footerStart ≤ end is expected. This class never disposes Source.
		/// </summary>
		public LdtDocument(
			ILdtSource src, 
			LdtVersion ver, 
			Encoding srcEnc, 
			Encoding groupEnc,
			LdtHeader header, 
			long bodyStart,
			long footerStart,
			long end,
			bool isValid)
		{
			Source = src;
			Version = ver;
			SourceEncoding = srcEnc;
			GroupKeyEncoding = groupEnc;
			Header = header;
			BodyStartOffset = bodyStart;
			FooterStartOffset = footerStart;
			EndOffset = end;
			IsValid = isValid;
		}
	}
}
