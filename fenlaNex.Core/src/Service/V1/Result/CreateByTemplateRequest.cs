using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Result
{
    /// <summary>
    /// Erstellung eines neuen Ergebnisses mit einer Vorlage.
    /// </summary>
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Ergebnis-Informationen
        /// </summary>
        public GetByIdResponse.ResultInfo Result { get; set; }
    }
}
