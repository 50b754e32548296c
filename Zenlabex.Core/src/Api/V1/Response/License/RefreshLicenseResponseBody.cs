namespace Zenlabex.Core.Api.V1.Response.License
{
    /// <summary>
    /// Represents a refresh license response.
    /// </summary>
    public class RefreshLicenseResponseBody
    {
        /// <summary>
        /// License error code type.
        /// </summary>
        public LicenseErrorCodeType ErrorCode { get; set; }

        /// <summary>
        /// License content.
        /// </summary>
        public byte[] Content { get; set; }
    }
}
