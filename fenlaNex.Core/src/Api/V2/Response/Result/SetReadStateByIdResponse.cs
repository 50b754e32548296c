using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Api.V2.Response.Result
{
    /// <summary>
    /// Antwortobjekt für das setzen des Lese-Status.
    /// </summary>
    public class SetReadStateByIdResponse : IStatusCodeResponse<SetReadStateByIdResponse.StatusCode>
    {
        /// <summary>
        /// Statuscodes.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Erfolgreich.
            /// </summary>
            Success,

            /// <summary>
            /// Ergebnis nicht gefunden.
            /// </summary>
            ResultNotFound
        }

        /// <summary>
        /// Statuscode der Anfrage.
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Statusbeschreibung der Anfrage.
        /// </summary>
        public string StatusDescription { get; set; }
    }
}
