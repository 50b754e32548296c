using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.SenderGroup
{
    /// <summary>
    /// Erstellung einer neuen Kundengruppe mit einem Template.
    /// </summary>
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Kundengruppen-Informationen an die Vorlage.
        /// </summary>
        public GetByIdResponse.SenderGroupInfo SenderGroup { get; set; }
    } // class
} // namespace
