using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Erstellung eines neuen Senders mit einem Template.
    /// </summary>
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Sender-Informationen.
        /// </summary>
        public GetByIdResponse.SenderInfo SenderInfo { get; set; }
    }
}
