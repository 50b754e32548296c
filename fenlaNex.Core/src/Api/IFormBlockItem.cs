using fenlaNex.Core.Service.V1.FormBlockItem;

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for the items inside a form block. Items can be fetched by id, by block or
    /// by several blocks.
    /// </summary>
    public interface IFormBlockItem
    {
        /// <summary>
        ///     Liefert ein Message-Objekt mit den Daten des übergebenen FormBlockItem-Objektes basierend auf den vorhanden
        ///     Datensätzen.
        /// </summary>
        /// <param name="formBlockItemTemplate">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.FormBlockItemInfo formBlockItemTemplate);

        /// <summary>
        ///     Liefert einen Block Tag eines FormBlocks mit der angegebenen Id zurück.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem FormBlockItem-Objekt.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert alle Blöcke der angegebenen FormularBlock-Id zurück.
        /// </summary>
        /// <param name="formBlockId">Die Id eines Block</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an FormBlockItem-Objekten.</returns>
        GetListByFormBlockIdResponse GetListByFormBlockId(int formBlockId);

        /// <summary>
        /// Multi-block variant of GetListByFormBlockId; the block ids are passed as an array.
        /// </summary>
        GetListByMultipleFormBlockIdsResponse GetListByMultipleFormBlockIds(int[] formBlockIds);
    }
}
