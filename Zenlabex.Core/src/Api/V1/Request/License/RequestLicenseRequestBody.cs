using System;

namespace Zenlabex.Core.Api.V1.Request.License
{
    /// <summary>
    /// Represents request license request.
    /// </summary>
    public class RequestLicenseRequestBody
    {
        /// <summary>
        /// Username of user.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Password of user.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Public key of product or customer.
        /// </summary>
        public string PublicKey { get; set; }

        /// <summary>
        /// Product client id.
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// Product user id.
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// Description of this request.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Product identifier.
        /// </summary>
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Client type.
        /// </summary>
        public ClientType ClientType { get; set; }

        /// <summary>
        /// Client username.
        /// </summary>
        public string ClientUsername { get; set; }

        /// <summary>
        /// Client operating system display name.
        /// </summary>
        public string ClientOperatingSystemDisplayName { get; set; }

        /// <summary>
        /// Client operating system version.
        /// </summary>
        public string ClientOperatingSystemVersion { get; set; }
    }
}
