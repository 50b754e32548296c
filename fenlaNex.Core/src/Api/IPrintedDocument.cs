#region

using fenlaNex.Core.Common.PrintedDocument;
using fenlaNex.Core.Service.V1.PrintedDocument;

#endregion

namespace fenlaNex.Core.Api
{
    // ReSharper disable once InconsistentNaming
    public interface IPrintedDocument
    {
        /// <summary>
        ///     Liefert ein Gedrucktes Dokument mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben
        ///     werden.
        /// </summary>
        /// <param name="printedDocumentId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Gedrucktem Dokument.</returns>  
        GetByIdResponse GetById(int printedDocumentId);

        /// <summary>
        ///     Ruft eine Liste mit Gedruckten Dokumente-Objekten zu einer Laborbestellung ab, sortiert nach dem Zeitstempel.
        /// </summary>
        /// <param name="laboratoryOrderId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns></returns>
        GetListByLaboratoryOrderIdResponse GetListByLaboratoryOrderId(int laboratoryOrderId);

        /// <summary>
        ///     Das übergebene Gedruckte-Dokument-Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="printedDocument">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie dem Gedruckten Dokument mit allen neuen Werten.</returns>
        UpdateByIdResponse UpdateById(GetByIdResponse.PrintedDocumentInfo printedDocument);

        /// <summary>
        ///     Liefert eine Nachricht mit den Daten des übergebenen Gedruckte-Dokument-Objektes auf Basis der vorhanden Template-Einträge.
        /// </summary>
        /// <param name="printedDocument">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.PrintedDocumentInfo printedDocument);

        /// <summary>
        /// Lists the printed documents of several senders, filtered by the given signing states.
        /// </summary>
        GetListByMultipleSenderIdsResponse GetListByMultipleSenderIds(int[] senderIds, SigningStatus[] signingStatus);
    }
}
