using fenlaNex.Core.Service.V1;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Ermöglicht die Abfrage einer Liste von Sendern über mehrere Datenbank-Ids.
    /// </summary>
    public class GetListByMultipleIdsRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Liste an Sender Ids
        /// </summary>
        public int[] SenderIds { get; set; }
    } // class
} // namespace
