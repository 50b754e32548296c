using fenlaNex.Core.Api.V2.Request;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für den Import eines Dokumentes.
    /// </summary>
    public class ResultDocumentImportResponse
    {
        /// <summary>
        /// Liste der importierten Datensätze eines Dokumentes.
        /// </summary>
        public IList<ImportResultDocument> Imports { get; set; }
    }
}
