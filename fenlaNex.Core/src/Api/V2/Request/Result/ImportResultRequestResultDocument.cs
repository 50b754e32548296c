using System;
using System.Runtime.Serialization;
using fenlaNex.Core.Common.Order;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Informationen über ein Dokument.
    /// </summary>
    public class ImportResultRequestResultDocument
    {
        /// <summary>
        /// Titel.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Beschreibung.
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Dateinamenerweiterung.
        /// </summary>
        public string FileExtension { get; set; }

        /// <summary>
        /// Erstellungsdatum des Dokuments.
        /// </summary>
        public DateTime DocumentCreated { get; set; }

        /// <summary>
        /// Art der Dokumentenbehandlung.
        /// </summary>
        public DocumentHandlingType DocumentHandling { get; set; } = DocumentHandlingType.None;

        /// <summary>
        /// Verhalten als Remote-Anhang
        /// </summary>
        public RemoteDataTransmissionHandling RemoteDataTransmissionHandling { get; set; } = RemoteDataTransmissionHandling.Default;

        /// <summary>
        /// Dateiinhalt des Dokuments.
        /// </summary>
        public byte[] FileContent { get; set; }
        
        /// <summary>
        /// Dokumentenimportstatus.
        /// </summary>
        public ResultDocumentImportStatus ResultDocumentImportStatus { get; set; }
        
        /// <summary>
        /// ID des Ergebnisdokuments.
        /// </summary>
        [IgnoreDataMember]
        public int ResultDocumentId { get; set; }

        /// <summary>
        /// Kodierung des Dokumenteninhalts (z.B. für externe Systeme, die
        /// base64 in xml senden).
        /// </summary>
        public string Encoding { get; set; }
    }
}
