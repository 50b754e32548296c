#region

using fenlaNex.Core.Service.V1.Localization;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for localizations and their positions. Both support create, update and
    /// delete through their nested info types; delete takes the whole object, not just an id.
    /// </summary>
    public interface ILocalization
    {
        /// <summary>
        /// Liefert ein Nachrichten-Objekt mit den Daten des übergebenen Localization-Objektes basierend auf den vorhanden Datensätzen.
        /// </summary>
        /// <param name="localization">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LocalizationInfo localization);

        /// <summary>
        /// Liefert ein Lokalisierung-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Lokalisierung.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        /// Das Übergebene Lokalisierung-Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="localization">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie mit der Lokalisierung mit allen neuen Werten.</returns>
        UpdateByIdResponse UpdateById(GetByIdResponse.LocalizationInfo localization);

        /// <summary>
        /// Löscht das übergebene Lokalisierung-Objekt aus der Datenbak anhand des Datenbankspezifischen Identifier (id).
        /// </summary>
        /// <param name="localization">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem statusbasierten Text.</returns>
        DeleteByIdResponse DeleteById(GetByIdResponse.LocalizationInfo localization);

        /// <summary>
        /// Liefert eine Liste von Lokalisierung-Objekten zu einem bestimmten Labor, die durch den Datenbankspezifischen Identifier des Labors (laboratoryId) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an Lokalisierung-Objekten.</returns>
        GetListByLaboratoryIdResponse GetListByLaboratoryId(int id);

        /// <summary>
        /// Liefert eine Liste von Positionen zu einer bestimmten Lokalisierung, die durch den Datenbankspezifischen Identifier der Lokalisierung (localizationId) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an Lokalisierung-Objekten.</returns>
        GetPositionsByLocalizationIdResponse GetPositionsByLocalizationId(int id);

        /// <summary>
        /// Multi-id variant of GetPositionsByLocalizationId; the localization ids are passed as an
        /// array.
        /// </summary>
        GetPositionsByLocalizationIdsResponse GetPositionsByLocalizationIds(int[] ids);

        /// <summary>
        /// Liefert ein Position-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Position.</returns>
        GetPositionByIdResponse GetPositionById(int id);

        /// <summary>
        /// Liefert ein Nachrichten-Objekt mit den Daten des übergebenen Position-Objektes basierend auf den vorhanden Datensätzen.
        /// </summary>
        /// <param name="position">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreatePositionByTemplateResponse CreatePositionByTemplate(GetPositionByIdResponse.PositionInfo position);

        /// <summary>
        /// Das Übergebene Position-Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="position">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie mit der Position mit allen neuen Werten.</returns>
        UpdatePositionByIdResponse UpdatePositionById(GetPositionByIdResponse.PositionInfo position);

        /// <summary>
        /// Löscht das übergebene Position-Objekt aus der Datenbak anhand des Datenbankspezifischen Identifier (id).
        /// </summary>
        /// <param name="position">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem statusbasierten Text.</returns>
        DeletePositionByIdResponse DeletePositionById(GetPositionByIdResponse.PositionInfo position);

        /// <summary>
        /// Liefert eine Localization anhand der Ident zurück.
        /// </summary>
        /// <param name="laboratoryId">Der Datenbankspezifische Identifier für das Labor.</param>
        /// <param name="ident">Ident nach welcher gesucht wird.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie der Localization.</returns>
        GetByIdentResponse GetByIdent(int laboratoryId, string ident);
    }
}
