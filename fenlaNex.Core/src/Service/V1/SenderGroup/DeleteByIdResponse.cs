using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.SenderGroup
{
    /// <summary>
    /// Antwort auf Delete-Anfrage, falls Kundengruppe gefunden wurden.
    /// </summary>
    public class DeleteByIdResponse : IStatusCodeResponse<DeleteByIdResponse.StatusCode>
    {
        /// <summary>
        /// Statuscode der Antwort.
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Statusbezeichnung der Antwort.
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Success is 0 and also the default of an unset Status.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1. The trailing comma is allowed, and new codes can be appended after it.
            /// </summary>
            SenderGroupNotFound,
        }
    } // class
} // namespace
