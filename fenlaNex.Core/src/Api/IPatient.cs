#region

using fenlaNex.Core.Service.V1.Patient;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for patients: read, update, create, list and duplicate detection.
    /// </summary>
    public interface IPatient
    {
        /// <summary>
        ///     Liefert ein Patient-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="patientId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Patient.</returns>  
        GetByIdResponse GetById(int patientId);

        /// <summary>
        ///     Das übergebene Patient-Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="patient">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie dem Patient mit allen neuen Werten.</returns>
        UpdateByIdResponse UpdateById(GetByIdResponse.PatientInfo patient);

        /// <summary>
        ///     Liefert eine Nachricht mit den Daten des übergebenen Patient-Objektes auf Basis der vorhanden Template-Einträge.
        /// </summary>
        /// <param name="patient">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.PatientInfo patient);

        /// <summary>
        ///     Ruft eine Liste mit Patient-Objekten ab, die dem angegebenen Einsender zugeordnet sind.
        /// </summary>
        /// <param name="senderId">eindeutiger Bezeichner für einen Einsender</param>
        /// <returns></returns>
        GetListBySenderIdResponse GetListBySenderId(int senderId);

        /// <summary>
        /// Returns the patients assigned to the given client.
        /// </summary>
        GetListByClientIdResponse GetListByClientId(int clientId);

        /// <summary>
        /// Looks for matching patients by name, birth date, gender and insurant ident. Because
        /// senderIds is a params array, it can be given inline or left out.
        /// </summary>
        GetListDetectResponse GetListDetect(string firstname, string lastname,
            Components.DateZero dateOfBirth,
            Api.V2.Common.Gender gender, string insurantIdent, params int[] senderIds);
    }
}
