using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request.Order
{
    /// <summary>
    /// Beschreibung eines erfolgreichen oder fehlgeschlagenen Exports eines
    /// Auftrags.
    /// </summary>
    public class ExportFeedback
    {
        /// <summary>
        /// Auftragsidentifikation.
        /// </summary>
        public int LaboratoryOrderId { get; set; }
        
        /// <summary>
        /// Status (erfolgreich oder fehlgeschlagen).
        /// </summary>
        public ExportOrderStatus Status { get; set; }
        
        /// <summary>
        /// Fehlermeldung (wenn der Export fehlgeschlagen ist).
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Liste der Requestids, die exportiert wurden.
        /// </summary>
        public int[] RequestIds { get; set; }

        /// <summary>
        /// Datei (z.B. Label), die mit der Rückmeldung übertragen wird.
        /// </summary>
        public byte[] File { get; set; }
        
        /// <summary>
        /// Dateiname der übertragenen Datei.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// MimeType der übertragenen Datei.
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// Dateistatus der übertragenen Datei.
        /// </summary>
        public string FileState { get; set; } = null;
    }
}
