using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.User
{
    /// <summary>
    /// Antwort auf Get-Anfrage, falls Daten gefunden wurden.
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
        /// User-Informationen.
        /// </summary>
        public GetByIdResponse.UserInfo[] Entries { get; set; }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// The only member is Success, which is 0. An empty list is still reported as Success.
            /// </summary>
            Success
        }
    } // class
} // namespace
