using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.User
{
    /// <summary>
    /// Ermöglicht die Abfrage aktuell eingelogter User.
    /// </summary>
    public class GetListOnlineRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
    } // class
} // namespace
