using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to flag one document as printed. It authenticates with a full login rather than a
    /// session token.
    /// </summary>
    public class MarkDocumentAsPrintedRequest
    {
        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>
        /// The login.
        /// </value>
        public LoginRequest Authentication { get; set; }

        /// <summary>
        /// Database id of the document.
        /// </summary>
        public string DocumentId { get; set; }
    }
}
