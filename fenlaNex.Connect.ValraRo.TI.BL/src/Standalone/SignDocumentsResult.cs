/*
 * Collects one result record per signed document, each holding file name, request id, result state
 * and export path.
 */
using fenlaNex.Connect.TI.Services.SignatureService;
using System.Collections.Generic;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone
{
    public class SignDocumentsResult
    {
        /// <summary>
        /// Starts as an empty list, so results can be added without a null check.
        /// </summary>
        public List<SignDocumentResult> Results { get; set; } = new List<SignDocumentResult>();
    }

    public class SignDocumentResult
    {
        public string FileName { get; set; }

        public string RequestId { get; set; }

        public Result1 ResultState { get; set; }

        public string ExportedFilePath { get; set; }
    }
}
