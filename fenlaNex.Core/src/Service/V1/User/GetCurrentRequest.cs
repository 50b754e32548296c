using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.User
{
    /// <summary>
    /// Ermöglicht die Abfrage des aktuell eingeloggten Benutzers.
    /// </summary>
    public class GetCurrentRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
    } // class
} // namespace
