/*
 * Lists the available document types; the response derives from List, so it is the collection
 * itself, and each entry gives an id, name, description, group and type.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using fenlaNex.Core.Api.V2.Response.SignalR;

namespace fenlaNex.Core.Api.V2.Response
{
	[ComVisible(false)]
	public class GetAvailableDocumentTypesResponse : List<GetAvailableDocumentTypesResponseEntry>
	{
	}

	public class GetAvailableDocumentTypesResponseEntry
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public RequestDocumentType DocumentType { get; set; }

		public string DocumentTypeId { get; set; }

		public string Group { get; set; }
	}
}
