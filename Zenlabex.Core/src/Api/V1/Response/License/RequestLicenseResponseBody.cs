namespace Zenlabex.Core.Api.V1.Response.License
{
    /// <summary>
    /// Represents a request license response.
    /// </summary>
    public class RequestLicenseResponseBody
    {
        /// <summary>
        /// License error code type.
        /// </summary>
        public LicenseErrorCodeType ErrorCode { get; set; }

        /// <summary>
        /// List of customer products.
        /// </summary>
        public CustomerProductSelectionEntry[] CustomerProducts { get; set; }

        /// <summary>
        /// License content.
        /// </summary>
        public byte[] Content { get; set; }
    }
}
