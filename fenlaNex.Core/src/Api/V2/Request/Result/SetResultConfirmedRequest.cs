using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Methode um bestimmte Resultate als bestätigt zu markieren.
    /// </summary>
    public class SetResultConfirmedRequest : INeedTokenRequest
    {
        /// <summary>
        /// Benutzertoken.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Ergebnis-Id.
        /// </summary>
        public int ResultId { get; set; }
    }
}
