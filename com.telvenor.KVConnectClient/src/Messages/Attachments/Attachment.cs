using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// Basisklasse für KV-Connect-Anhänge
	/// </summary>
	public abstract class Attachment
	{
		public string Name { get; set; }
		/// <summary>
		/// Set only by subclasses, either from a file or from supplied bytes.
		/// </summary>
		public byte[] Content { get; protected set; }

		//Serverseitige Initialisierung
		protected Attachment () {}
		
		// media_type
		public abstract String MediaType {get;}
		// mime_type
		public abstract String Format {get;}
		// content_description
		public abstract String Description {get;set;}

	}
}
