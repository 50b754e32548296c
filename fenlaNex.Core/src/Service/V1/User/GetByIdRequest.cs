using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.User
{
    /// <summary>
    /// Ermöglicht die Abfrage eines Users über seine Datenbank-Id.
    /// </summary>
    public class GetByIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Datenbank-Id des gesuchten Users.
        /// </summary>
        public int UserId { get; set; }
    }
}
