using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.SenderGroup
{
    /// <summary>
    /// Ermöglicht die Abfrage einer Kundengruppe anhand der Datenbank-Id.
    /// </summary>
    public class GetByIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Datenbank-Id.
        /// </summary>
        public int SenderGroupId { get; set; }
    } // class
} // namespace
