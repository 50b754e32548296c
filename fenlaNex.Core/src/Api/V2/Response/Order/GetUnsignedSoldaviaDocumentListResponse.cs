using fenlaNex.Core.Common;
using System;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Response.Order
{
    /// <summary>
    /// Antwortobjekt für das Laden aller offenen Soldavia-Dokumente.
    /// </summary>
    public class GetUnsignedSoldaviaDocumentListResponse
    {
        /// <summary>
        /// Das Unterschreibungsdokument.
        /// </summary>
        public class DocumentInfo
        {
            /// <summary>
            /// Auftragsinformationen.
            /// </summary>
            public OrderInfoResponse Order { get; set; }

            /// <summary>
            /// Eindeutige Id.
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Erstellungsdatum des Dokumentes.
            /// </summary>
            public DateTime Created { get; set; }

            /// <summary>
            /// Connect-Adresse.
            /// </summary>
            public string KvConnectAddress { get; set; }

            /// <summary>
            /// KIM-Adresse.
            /// </summary>
            public string KimAddress { get; set; }

            /// <summary>
            /// Signaturstatus des Dokumentes.
            /// </summary>
            public fenlaNex.Core.Common.PrintedDocument.SigningStatus SigningStatus { get; set; }
        }

        /// <summary>
        /// Liste aller Unterschreibungsdokumente.
        /// </summary>
        public IEnumerable<DocumentInfo> Documents { get; set; }
    }
}
