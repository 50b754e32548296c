using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Abfrage eines Senders über der Datenbank-Id.
    /// </summary>
    public class GetByIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Datenbank-Id des Senders.
        /// </summary>
        public int SenderId { get; set; }
    } // class
} // namespace
