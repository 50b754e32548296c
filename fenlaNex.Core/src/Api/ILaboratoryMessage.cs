#region

using fenlaNex.Core.Service.V1.LaboratoryMessage;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for laboratory messages: read by id and delete per result.
    /// </summary>
    public interface ILaboratoryMessage
    {
        /// <summary>
        /// Liefert ein Nachrichten-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns></returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        /// Löscht Nachrichten anhand ihrer zugeordneter ResultId
        /// </summary>
        /// <param name="resultId">Die Id der Resultid zu der die Nachricht gehört.</param>
        /// <returns></returns>
        DeleteByResultIdResponse DeleteByResultId(int resultId);
    }
}
