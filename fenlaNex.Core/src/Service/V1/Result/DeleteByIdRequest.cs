using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Result
{
    /// <summary>
    /// Entfernt ein Ergebnis über die Datenbank-Id.
    /// </summary>
    public class DeleteByIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Datenbank-Id des gewünschten Ergebnisses.
        /// </summary>
        public int ResultId { get; set; }
    } // class
} // namespace
