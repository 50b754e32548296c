namespace fenlaNex.Core.Api.V2.Request.Order
{
    /// <summary>
    /// Anfragestruktur für Anfrage von Dokumenten durch den Client.
    /// </summary>
    public class FetchDocumentRequest
    {
        /// <summary>
        /// Identifikation des angemeldeten Nutzers.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Id des Dokuments welches geholt werden soll.
        /// </summary>
        public int DocumentId { get; set; }
    }
}
