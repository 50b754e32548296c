#region

using fenlaNex.Core.Service.V1.DataBoxMessage;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for mailbox messages; every call returns a response object that carries an
    /// execution status with its data. Create and update both take the same information type nested
    /// in GetByIdResponse.
    /// </summary>
    public interface IDataBoxMessage
    {
        /// <summary>
        ///     Erstellt eine Nachricht entsprechend einer Vorlage.
        /// </summary>
        /// <param name="dataBoxMessage"></param>
        /// <returns></returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.DataBoxMessageInformation dataBoxMessage);

        /// <summary>
        ///     Gibt die Nachricht zu der angegebenen Id zurück.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert eine Nachricht mit den Daten aus dem übergebenen che.dataBoxMessage-Objekt.
        /// </summary>
        /// <param name="dataBoxMessage">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        UpdateResponse Update(GetByIdResponse.DataBoxMessageInformation dataBoxMessage);

        /// <summary>
        ///     Liefert die Liste aller in der Datenbank gespeicherten Nachrichten zurück
        /// </summary>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowieeiner Liste mit den  Nachrichten.</returns>
        GetListResponse GetList();

        /// <summary>
        ///     Ruft die Nachrichten mit der angegebenen DataBoxId ab.
        /// </summary>
        /// <param name="dataBoxId">Die Referenz zur DataBox.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowieeiner Liste mit den  Nachrichten.</returns>
        GetListByDataBoxIdResponse GetListByDataBoxId(int dataBoxId);

        /// <summary>
        ///     Ruft die Nachricht mit der angegebenen DataBoxRetrievalId ab.
        /// </summary>
        /// <param name="dataBoxRetrievalId">Die Referenz zur DataBoxRetrieval.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowieeiner Liste mit den  Nachrichten.</returns>
        GetListByDataBoxRetrievalIdResponse GetListByDataBoxRetrievalId(int dataBoxRetrievalId);
    }
}
