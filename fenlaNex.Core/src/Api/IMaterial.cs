#region

using fenlaNex.Core.Service.V1.Material;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for materials, looked up by id, by laboratory, by several requests or by
    /// ident within a laboratory.
    /// </summary>
    public interface IMaterial
    {
        /// <summary>
        ///     Liefert ein Material-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Material.</returns>  
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Das übergebene Material-Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="material">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie dem Material mit allen neuen Werten.</returns>
        UpdateByIdResponse UpdateById(GetByIdResponse.MaterialInfo material);

        /// <summary>
        /// Returns the materials for several request ids in one call; the ids are passed as an
        /// array.
        /// </summary>
        GetListByMultipleRequestIdsResponse GetListByMultipleRequestIds(int[] requestIds);

        /// <summary>
        ///     Ruft eine Liste mit Material-Objekten aller verfügbaren Untersuchungsanforderungen ab.
        /// </summary>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste mit Material-Objekten.</returns>
        GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId);

        /// <summary>
        ///     Liefert eine Nachricht mit den Daten des übergebenen Material-Objektes auf Basis der vorhanden Template-Einträge.
        /// </summary>
        /// <param name="material">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.MaterialInfo material);

        /// <summary>
        ///     Ruft das Material-Objekt anhand seiner Ident in Bezug auf das Labor ab.
        /// </summary>
        /// <param name="laboratoryId">Die Labor Id.</param>
        /// <param name="materialIdent">Material Ident .</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie dem angeforderten Material.</returns>
        GetByIdentResponse GetByIdent(int laboratoryId, string materialIdent);
    }
}
