using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Stellt einen Sender zum Speichern dar.
    /// </summary>
    public class UpdateRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Sender-Informationen.
        /// </summary>
        public GetByIdResponse.SenderInfo Sender { get; set; }
    }
}
