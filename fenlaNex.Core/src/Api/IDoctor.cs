#region

using fenlaNex.Core.Service.V1.Doctor;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for doctors. Update and CreateByTemplate share the DoctorInfo type nested
    /// in GetByIdResponse, so a change to that type affects reads and writes alike.
    /// </summary>
    public interface IDoctor
    {
        /// <summary>
        ///     Liefert ein Doctor-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Doctor.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Das übergebene Doctor-Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="doctor">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie dem Doctor mit allen neuen Werten.</returns>
        UpdateResponse Update(GetByIdResponse.DoctorInfo doctor);

        /// <summary>
        ///     Ruft eine Liste mit Doctor-Objekten aller verfügbaren Ärzte ab.
        /// </summary>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste mit Doctor-Objekten.</returns>
        GetListResponse GetList();

        /// <summary>
        ///     Ruft eine Liste mit Doctor-Objekten ab, die dem angegebenen Einsender zugeordnet sind.
        /// </summary>
        /// <param name="senderId">eindeutiger Bezeichner für einen Einsender</param>
        /// <returns></returns>
        GetListBySenderIdResponse GetListBySenderId(int senderId);

        /// <summary>
        ///     Ruft eine Liste mit Doctor-Objekten ab, die dem angegebenen Client zugeordnet sind.
        /// </summary>
        /// <param name="clientId">eindeutiger Bezeichner für einen Nutzer</param>
        /// <returns></returns>
        GetListByClientIdResponse GetListByClientId(int clientId);

        /// <summary>
        ///     Ruft die entsprechenden Arztdaten zu einer übergebenen Lanr ab bzw erstellt neue Arztdaten.
        /// </summary>
        /// <param name="lanr">Lebenslange Arztnummer</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste mit Doctor-Objekten</returns>
        GetListByLanrResponse GetListByLanr(string lanr);

        /// <summary>
        ///     Liefert eine Nachricht mit den Daten des übergebenen Doctor-Objektes auf Basis der vorhanden Template-Einträge.
        /// </summary>
        /// <param name="doctor">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.DoctorInfo doctor);

        /// <summary>
        ///     Liefert die der Stempelstring und die Stempelagabe des Doktors für den angegebenen Senders. Wird der Doktor im
        ///     Einsender nicht angezeigt wird der Doktor Standard-Stempelstring und -stempelanagabe geliefert.
        /// </summary>
        /// <param name="selectedDoctor">Id des auf dem Stempel anzuzeigenden Doktors</param>
        /// <param name="selectedSender">Id des Einsenders</param>
        /// <returns></returns>
        GetDoctorStampByDoctorIdAndSenderIdResponse GetDoctorStampByDoctorIdAndSenderId(int selectedDoctor,
            int selectedSender);
    }
}
