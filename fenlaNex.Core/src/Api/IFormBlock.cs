using fenlaNex.Core.Service.V1.FormBlock;

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for the blocks of a form. Blocks can be fetched by id, by form, by several
    /// forms or by request.
    /// </summary>
    public interface IFormBlock
    {
        /// <summary>
        ///     Liefert ein Message-Objekt mit den Daten des übergebenen FormBlock-Objektes basierend auf den vorhanden
        ///     Datensätzen.
        /// </summary>
        /// <param name="formBlock">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.FormBlockInfo formBlock);

        /// <summary>
        ///     Liefert einen Block aus einem Formular mit der angegebenen Id zurück.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem FormBlock-Objekt.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert alle Blöcke der angegebenen Formular-Id zurück.
        /// </summary>
        /// <param name="formId">Die Id eines Formular</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an FormBlock-Objekten.</returns>
        GetListByFormIdResponse GetListByFormId(int formId);

        /// <summary>
        /// Multi-form variant of GetListByFormId; the form ids are passed as an array.
        /// </summary>
        GetListByMultipleFormIdsResponse GetListByMultipleFormIds(int[] formIds);

        /// <summary>
        /// Returns the blocks linked to the given request id.
        /// </summary>
        GetListByRequestIdResponse GetListByRequestId(int requestId);
    }
}
