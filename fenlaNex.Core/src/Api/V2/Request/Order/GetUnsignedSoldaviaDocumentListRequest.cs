namespace fenlaNex.Core.Api.V2.Request.Order
{
    /// <summary>
    /// Struktur der Anfrage für die Liste der nicht signierten Soldavia-Dokumente.
    /// </summary>
    public class GetUnsignedSoldaviaDocumentListRequest
    {
        /// <summary>
        /// Token um den angemeldeten Benutzer zu identifizieren.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Liste von Auftraggeber-Ids (optional).
        /// </summary>
        public int[] SenderIds { get; set; }
    }
}
