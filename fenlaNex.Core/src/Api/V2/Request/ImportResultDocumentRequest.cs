using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Authentication;
using fenlaNex.Core.Api.V2.Request.Result;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Class containing all informations needed to identify the login to import results.
    /// </summary>
    public class ImportResultDocumentRequest
    {
        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>
        /// The login.
        /// </value>
        public LoginRequest Authentication { get; set; }

        /// <summary>
        /// The list of patient - related result-documents - pairs to import.
        /// </summary>
        public IList<ImportResultDocument> Imports { get; set; }
    }

    /// <summary>
    /// Class containing one patient and all its result-documents.
    /// </summary>
    public class ImportResultDocument
    {
        /// <summary>
        /// The patient info.
        /// </summary>
        public PatientInfo Patient { get; set; }

        /// <summary>
        /// Result info
        /// </summary>
        public ResultInfo Result { get; set; }

        /// <summary>
        /// Sender Info
        /// </summary>
        public SenderInfo Sender { get; set; }

        /// <summary>
        /// The result documents to import.
        /// </summary>
        public IList<ImportResultRequestResultDocument> Documents { get; set; }
    }
}
