using System.Collections.Generic;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.SenderGroup
{
    /// <summary>
    /// Antwort auf Get-Anfrage, falls Kundengruppen gefunden wurden.
    /// </summary>
    public class GetListByLaboratoryIdResponse : IStatusCodeResponse<GetListByLaboratoryIdResponse.StatusCode>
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
        /// Kundengruppen-Informationen.
        /// </summary>
        public IEnumerable<GetByIdResponse.SenderGroupInfo> Entries { get; set; }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// This is the only member and it is 0. An empty Entries list still reports Success.
            /// </summary>
            Success,
        }
    } // class
} // namespace
