using fenlaNex.Core.Api.V2.Request;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Anwortobjekt für den Import eines Ergebnisse.
    /// </summary>
    public class ImportResultResponse
    {
        /// <summary>
        /// Erstelle eine neue Instanz eines ImportResultResponse Objektes.
        /// </summary>
        public ImportResultResponse()
        {
            // Documents starts as an empty list so callers can add imported documents without a
            // null check; ErrorMessages gets no such default and stays null until assigned.
            this.Documents = new List<ResultDocumentImportResponse>();
        }

        /// <summary>
        /// Einheitliche Laboratorienummer des Ergebnisses.
        /// </summary>
        public string LaboratoryNumber { get; set; }

        /// <summary>
        /// Liste der importierten Dokumente.
        /// </summary>
        public IList<ResultDocumentImportResponse> Documents { get; set; }

        /// <summary>
        /// Status des Imports.
        /// </summary>
        public ImportStatus Status { get; set; }

        /// <summary>
        /// Fehlermeldungen die aufgetreten sind.
        /// </summary>
        public List<string> ErrorMessages { get; set; }
    }
}
