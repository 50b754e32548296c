#region

using fenlaNex.Core.Service.V1.Microbiology;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for microbiology items, shortcuts and item-to-request links.
    /// </summary>
    public interface IMicrobiology
    {
        /// <summary>
        ///     Liefert ein Microbiology.Item-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben
        ///     werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns></returns>
        GetItemByIdResponse GetItemById(int id);

        /// <summary>
        ///     Das übergebene Microbiology.Item-Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="item">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie dem Methode mit allen neuen Werten.</returns>
        UpdateItemByIdResponse UpdateItemById(GetItemByIdResponse.ItemInfo item);

        /// <summary>
        ///     Liefert alle Microbiology.Item in einem bestimmten Labor.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an Formular-Objekten.</returns>
        GetItemListByLaboratoryIdResponse GetItemListByLaboratoryId(int id);

        /// <summary>
        ///     Liefert eine Nachricht mit den Daten des übergebenen Microbiology.Item-Objektes auf Basis der vorhanden
        ///     Template-Einträge.
        /// </summary>
        /// <param name="item">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateItemByTemplateResponse CreateItemByTemplate(GetItemByIdResponse.ItemInfo item);

        /// <summary>
        ///     Entfernt das Microbiology.Item-Objekt aus der Datenbank aktualisiert. Wenn die Anforderung Teil einer größeren
        ///     Anforderung ist, dann wird es auch aus dieser gelöscht, bzw. wenn die gesamte Anforderung nach dem Löschen noch
        ///     leer ist, dann wird auch diese mit gelöscht.
        /// </summary>
        /// <param name="item">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem statusbasierten Text.</returns>
        DeleteItemByIdResponse DeleteItemById(GetItemByIdResponse.ItemInfo item);

        /// <summary>
        ///     Liefert eine Microbiology.Shortcut anhand von Labor, Lokalisierung und Material zurück.
        /// </summary>
        /// <param name="laboratoryId">Der Datenbankspezifische Identifier für das Labor.</param>
        /// <param name="localizationId">Der Datenbankspezifische Identifier für die Lokalisierung.</param>
        /// <param name="materialId">Der Datenbankspezifische Identifier für das Material.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie der Lokalisierung.</returns>
        GetShortcutByUniqueKeysResponse GetShortcutByUniqueKeys(int laboratoryId, int localizationId, int materialId);

        /// <summary>
        /// Deletes all items of the given request id.
        /// </summary>
        DeleteItemsByRequestIdResponse DeleteItemsByRequestId(int requestId);

        /// <summary>
        /// Returns the requests linked to one item id.
        /// </summary>
        GetRequestsByIdResponse GetRequestsById(int id);

        /// <summary>
        /// Multi-id variant of GetRequestsById; the item ids are passed as an array.
        /// </summary>
        GetRequestsByIdsResponse GetRequestsByIds(int[] ids);

        /// <summary>
        /// Links the request with requestId to the item with id.
        /// </summary>
        AddRequestByIdResponse AddRequestById(int id, int requestId);

        /// <summary>
        /// Removes the link between the item with id and the request with requestId.
        /// </summary>
        RemoveRequestByIdResponse RemoveRequestById(int id, int requestId);
    }
}
