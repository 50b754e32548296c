using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.User
{
    /// <summary>
    /// Ermöglicht die Abfrage einer Liste definierter User.
    /// </summary>
    public class GetListRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
    } // class
} // namespace
