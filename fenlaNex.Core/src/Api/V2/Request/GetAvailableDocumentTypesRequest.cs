using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Class containing all informations needed to identify the login to get the Available Document Types.
    /// </summary>
    public class GetAvailableDocumentTypesRequest
    {
        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>
        /// The login.
        /// </value>
        public LoginRequest Authentication { get; set; }
    }
}
