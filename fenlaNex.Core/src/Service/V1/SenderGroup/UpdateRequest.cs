using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.SenderGroup
{
    /// <summary>
    /// Stellt eine Kundengruppe zum Speichern dar.
    /// </summary>
    public class UpdateRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Kundengruppen-Informationen.
        /// </summary>
        public GetByIdResponse.SenderGroupInfo SenderGroup { get; set; }
    }
}
