using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Response.Authentication
{
    /// <summary>
    /// Response containing the url.
    /// </summary>
    public class RequestUrlForViewResponse
    {
        /// <summary>
        /// Gets or sets the ErrorCode if any for this query.
        /// </summary>
        /// <value>
        /// The ErrorCode.
        /// </value>
        public RequestUrlForViewErrorCode ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the additional identifications on how to continue if an ErrorCode is set.
        /// </summary>
        /// <value>
        /// The AdditionalIdentifications.
        /// </value>
        public IList<RequestUrlForViewAdditionalIdentification> AdditionalIdentifications { get; set; }

        /// <summary>
        /// Gets or sets the url.
        /// </summary>
        /// <value>
        /// The url.
        /// </value>
        public string Url { get; set; }
    }

    /// <summary>
    /// Class representing the available additional Identification methods if an ErrorCode is set.
    /// </summary>
    public class RequestUrlForViewAdditionalIdentification
    {
        /// <summary>
        /// Gets or sets the additional identifier.
        /// </summary>
        /// <value>
        /// The additional identifier.
        /// </value>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the additional identifier.
        /// </summary>
        /// <value>
        /// The name of the additional identifier.
        /// </value>
        public string Name { get; set; }
    }
}
