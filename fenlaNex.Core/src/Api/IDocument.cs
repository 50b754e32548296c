using fenlaNex.Core.Service.V1.Document;

namespace fenlaNex.Core.Api
{
	/// <summary>
	/// Read-only service contract for documents, looked up by id or by laboratory.
	/// </summary>
	public interface IDocument
	{
		/// <summary>
		/// Liefert ein Dokument-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
		/// </summary>
		/// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
		/// <returns></returns>
		GetByIdResponse GetById(int id);

		/// <summary>
		/// Ermittelt alle Dokumente für ein einzelnes Labor.
		/// </summary>
		/// <param name="laboratoryId">Die Labor Id</param>
		/// <returns></returns>
		GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId);
	}
}
