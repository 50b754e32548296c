using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.SenderGroup
{
    /// <summary>
    /// Antwort auf Get-Anfrage, falls Kundengruppe gefunden wurden.
    /// </summary>
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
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
        public SenderGroupInfo SenderGroup { get; set; }

        /// <summary>
        /// SenderGroup-Informationen.
        /// </summary>
        public class SenderGroupInfo
        {
            /// <summary>
            /// Datenbank-Key.
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Datenbank-Key des Labors.
            /// </summary>
            public int LaboratoryId { get; set; }
            
            /// <summary>
            /// Name der Kundengruppe
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Id's von zugewiesenen Sender.
            /// </summary>
            public IEnumerable<int> SelectedSenderIds { get; set; }
        }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Success is 0 and also the default. SenderGroup is only filled when the status is
            /// Success.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1. This enum is a separate type from the SenderGroup DeleteByIdResponse codes,
            /// although their numbers match.
            /// </summary>
            SenderGroupNotFound
        }
    } // class
} // namespace
