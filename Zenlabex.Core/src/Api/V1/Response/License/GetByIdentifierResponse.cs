namespace Zenlabex.Core.Api.V1.Response.License
{
    /// <summary>
    /// Represents a "Get by identifier" API response.
    /// </summary>
    public class GetByIdentifierResponse
    {
        /// <summary>
        /// Error code.
        /// </summary>
        public LicenseErrorCodeType ErrorCode { get; set; }

        /// <summary>
        /// Response content.
        /// </summary>
        public byte[] Content { get; set; }
    }
}
