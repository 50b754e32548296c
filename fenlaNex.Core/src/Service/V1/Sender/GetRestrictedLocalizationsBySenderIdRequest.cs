using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Fragt alle dem Sender zugewiesenen Localizations 
    /// (nur im Falle von benutzerdefinierten Regionalisierungen) anhand einer SenderId.
    /// </summary>
    public class GetRestrictedLocalizationsBySenderIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Datenbank-Id des gewünschten Senders.
        /// </summary>
        public int SenderId { get; set; }
    } // class
} // namespace
