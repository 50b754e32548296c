using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Api.V2.Response.Result
{
    /// <summary>
    /// Antwortobjekt für das setzen des archiviert Status.
    /// </summary>
    public class SetArchivedStateByIdResponse : IStatusCodeResponse<SetArchivedStateByIdResponse.StatusCode>
    {
        /// <summary>
        /// Statuscode.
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
