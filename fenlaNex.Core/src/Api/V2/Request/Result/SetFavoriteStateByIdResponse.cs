using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Antwort der Methode, die Ergebnisse als Favorit markiert oder die
    /// Markierung aufhebt.
    /// </summary>
    public class SetFavoriteStateByIdResponse : IStatusCodeResponse<SetFavoriteStateByIdResponse.StatusCode>
    {
        /// <summary>
        /// Success is 0, so a response whose status was never assigned reads as success.
        /// </summary>
        public StatusCode Status { get; set; }
        /// <summary>
        /// Free text accompanying Status.
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// Status-Code.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Anfrage erfolgreich.
            /// </summary>
            Success = 0,

            /// <summary>
            /// Ergebnis nicht gefunden.
            /// </summary>
            ResultNotFound = 1
        }
    }
}
