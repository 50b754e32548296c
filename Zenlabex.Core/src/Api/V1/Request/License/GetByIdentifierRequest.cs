using System;

namespace Zenlabex.Core.Api.V1.Request.License
{
    /// <summary>
    /// Represents a get license by identifier request.
    /// </summary>
    public class GetByIdentifierRequest
    {
        /// <summary>
        /// Product key.
        /// </summary>
        public string ProductKey { get; set; }

        /// <summary>
        /// License id.
        /// </summary>
        public Guid LicenseId { get; set; }

        /// <summary>
        /// Product client id.
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// Product user id.
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// Installed version of product.
        /// </summary>
        public string InstalledVersion { get; set; }

        /// <summary>
        /// Client id type.
        /// </summary>
        public RefreshLicenseClientIdType ClientIdType { get; set; }

        /// <summary>
        /// External description of license (max 128 chars).
        /// </summary>
        public string ExternalDescription { get; set; }
    }
}
