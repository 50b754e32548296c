using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Antwort auf Get-Anfrage, falls Sender gefunden wurden.
    /// </summary>
    public class GetListResponse : IStatusCodeResponse<GetListResponse.StatusCode>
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
        /// Sender-Informationen.
        /// </summary>
        public GetByIdResponse.SenderInfo[] Entries { get; set; }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// This is the only member and it is 0. The default of Status is therefore the only
            /// possible value.
            /// </summary>
            Success
        }
    }
}
