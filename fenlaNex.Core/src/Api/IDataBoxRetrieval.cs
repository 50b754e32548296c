#region

using fenlaNex.Core.Service.V1.DataBoxRetrieval;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for mailbox retrievals. Lookups go by retrieval id, mailbox id or message
    /// id, and creation takes the information type nested in GetByIdResponse.
    /// </summary>
    public interface IDataBoxRetrieval
    {
        /// <summary>
        ///     Erstellt einen Antrag entsprechend einer Vorlage.
        /// </summary>
        /// <param name="dataBoxRetrieval"></param>
        /// <returns></returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.DataBoxRetrievalInformation dataBoxRetrieval);

        /// <summary>
        ///     Gibt den Postfach-Abruf zu der angegebenen Id zurück.
        /// </summary>
        /// <param name="id">Postfach-Abruf ID</param>
        /// <returns>Service Antwort mit Postfach-Abruf.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert die Liste der Postfach-Abrufe zu der Postfach-ID.
        /// </summary>
        /// <param name="dataBoxId">Postfach ID</param>
        /// <returns>Service Antwort mit einer Liste an Postfach-Abrufen.</returns>
        GetListByDataboxIdResponse GetListByDataboxId(int dataBoxId);

        /// <summary>
        ///     Liefert die Postfach-Abrufe zu der Nachricht.
        /// </summary>
        /// <param name="messageId">Nachricht ID</param>
        /// <returns>Service Antwort mit dem Postfach-Abruf.</returns>
        GetRetrievalsByMessageIdResponse GetRetrievalsByMessageId(int messageId);
    }
}
