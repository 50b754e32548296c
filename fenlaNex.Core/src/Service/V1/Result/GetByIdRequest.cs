using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Result
{
    /// <summary>
    /// Ermöglicht die Abfrage eines Ergebnisses über die Datenbank-Id.
    /// </summary>
    public class GetByIdRequest : INeedTokenRequest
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
