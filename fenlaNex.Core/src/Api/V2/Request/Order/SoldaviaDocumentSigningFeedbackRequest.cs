using System;
using fenlaNex.Core.Common.PrintedDocument;

namespace fenlaNex.Core.Api.V2.Request.Order
{
    /// <summary>
    /// Datenstruktur zur Meldung des Signier-Status von Dokumenten.
    /// </summary>
    public class SoldaviaDocumentSigningFeedbackRequest
    {
        /// <summary>
        /// Angemeldeter Benutzertoken.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Array der Dokumenten Information.
        /// </summary>
        public DocumentFeedbackInfo[] DocumentFeedbacks { get; set; }

        /// <summary>
        /// Datenstruktur für Dokumenten Information.
        /// </summary>
        public class DocumentFeedbackInfo
        {
            /// <summary>
            /// Identifikation des Dokuments
            /// </summary>
            public int DocumentId { get; set; }
            
            /// <summary>
            /// Signier-Status des Dokuments
            /// </summary>
            public SigningStatus SigningStatus { get; set; }

            /// <summary>
            /// Beschreibung zum Signier-Status.
            /// </summary>
            public String SigningStatusDescription { get; set; }
        }
    }
}
