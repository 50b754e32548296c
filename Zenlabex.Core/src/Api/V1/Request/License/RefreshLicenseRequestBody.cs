using System;

namespace Zenlabex.Core.Api.V1.Request.License
{
    /// <summary>
    /// Represents request for refreshing a license.
    /// </summary>
    public class RefreshLicenseRequestBody
    {
        /// <summary>
        /// Product key.
        /// </summary>
        public string ProductKey { get; set; }

        /// <summary>
        /// Product client id.
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// Product user id.
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// License id.
        /// </summary>
        public Guid LicenseId { get; set; }

        /// <summary>
        /// Refresh license request type.
        /// </summary>
        public RefreshLicenseRequestType RequestType { get; set; }

        /// <summary>
        /// Installed version of product.
        /// </summary>
        public string InstalledVersion { get; set; }

        /// <summary>
        /// Client id type.
        /// </summary>
        public RefreshLicenseClientIdType ClientIdType { get; set; }

        /// <summary>
        /// Client external description of license.
        /// </summary>
        public string ExternalDescription { get; set; }
    }
}
