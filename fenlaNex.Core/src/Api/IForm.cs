#region

using fenlaNex.Core.Service.V1.Form;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for forms. Lookups go by id, laboratory, sender, client or order, and the
    /// multi-id variants take arrays of ids.
    /// </summary>
    public interface IForm
    {
        /// <summary>
        ///     Liefert ein Message-Objekt mit den Daten des übergebenen Form-Objektes basierend auf den vorhanden Datensätzen.
        /// </summary>
        /// <param name="formTemplate">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.FormInfo formTemplate);

        /// <summary>
        ///     Liefert ein Formular-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Formular-Objekt.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert alle Einträge einesFormulars aus einem bestimmten Labor.
        /// </summary>
        /// <param name="laboratoryId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie r Liste an Formular-Objekten.</returns>
        GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId);

        /// <summary>
        ///     Liefert alle Einträge einer bestimmten Form-Tabelle für einen Sender zurück.
        /// </summary>
        /// <param name="senderId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an Formular-Objekten.</returns>
        GetListBySenderIdResponse GetListBySenderId(int senderId);

        /// <summary>
        ///     Liefert alle Einträge der Labor ph DB für das Formular des Senders zurück.
        /// </summary>
        /// <param name="senderIds">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie r Liste an Formular-Objekten.</returns>
        GetListByMultipleSenderIdsResponse GetListByMultipleSenderIds(int[] senderIds);

        /// <summary>
        ///     Liefert alle Einträge der Labor ph DB für das Formular des Clients zurück.
        /// </summary>
        /// <param name="clientIds">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie r Liste an Formular-Objekten.</returns>
        GetListByMultipleClientIdsResponse GetListByMultipleClientIds(int[] clientIds);

        /// <summary>
        ///     Liefert alle Einträge einer bestimmten Form-Tabelle für einen Client zurück.
        /// </summary>
        /// <param name="clientId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an Formular-Objekten.</returns>
        GetListByClientIdResponse GetListByClientId(int clientId);

        /// <summary>
        ///     Liefert alle Einträge der Labor ph DB für das Formular des Orders zurück.
        /// </summary>
        /// <param name="orderIds">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie r Liste an Formular-Objekten.</returns>
        GetListByMultipleOrderIdsResponse GetListByMultipleOrderIds(params int[] orderIds);

        /// <summary>
        ///     Das übergebene Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="form">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        UpdateByIdResponse UpdateById(GetByIdResponse.FormInfo form);

        /// <summary>
        /// Returns the forms for several form ids in one call; the ids are passed as an array.
        /// </summary>
        GetListByMultipleIdsResponse GetListByMultipleIds(int[] formIds);
    }
}
