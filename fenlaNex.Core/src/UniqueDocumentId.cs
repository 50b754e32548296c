using System;
using Newtonsoft.Json;

namespace fenlaNex.Core
{
	/// <summary>
	/// Datentyp zur Verwendung von DocumentIds.
	/// </summary>
	public class UniqueDocumentId
	{
		/// <summary>
		/// OrderId des DocumentIds
		/// </summary>
		public int LaboratoryOrderId { get; set; }

		/// <summary>
		/// DocumentId des Document Ids.
		/// </summary>
		public int DocumentId { get; set; }

		/// <summary>
		/// OrderItem Id
		/// </summary>
		public int? OrderItemId { get; set; }

		/// <summary>
		/// Einfache Deserialisierungsmethode.
		/// </summary>
		/// <param name="value">JSON String</param>
		/// <returns>Das UniqueDocumentId</returns>
		public static UniqueDocumentId Deserialize(string value)
		{
			// The property names in the JSON are the key fields. Renaming a property makes ids
			// serialized earlier fail to map onto it.
			return JsonConvert.DeserializeObject<UniqueDocumentId>(value);
		}

		/// <summary>
		/// Einfache Serialisierung eines Docment Ids.
		/// </summary>
		/// <param name="laboratoryOrderId">OrderId des Dokuments</param>
		/// <param name="documentId">DocumentId des Dokuments</param>
        /// <param name="orderItemId">OrderItemId des Dokuments (optional)</param>
		/// <returns>Das serialisierte Dokument</returns>
		public static string Serialize(int laboratoryOrderId, int documentId, int? orderItemId = null)
		{
			// Newtonsoft writes a null OrderItemId by default. For example, (5, 7) gives
			// {"LaboratoryOrderId":5,"DocumentId":7,"OrderItemId":null}.
			var uniqueDocId = new UniqueDocumentId { LaboratoryOrderId = laboratoryOrderId, DocumentId = documentId, OrderItemId = orderItemId };
			return JsonConvert.SerializeObject(uniqueDocId);
		}
	}
}
