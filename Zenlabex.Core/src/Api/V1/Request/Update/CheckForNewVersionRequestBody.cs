using System;

namespace Zenlabex.Core.Api.V1.Request.Update
{
    /// <summary>
    /// Represents a check for new version request.
    /// </summary>
    public class CheckForNewVersionRequestBody
    {
        /// <summary>
        /// Public key of license.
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
        /// License id.
        /// </summary>
        public Guid LicenseId { get; set; }

        /// <summary>
        /// License key.
        /// </summary>
        public string CustomerKey { get; set; }

        /// <summary>
        /// Current version.
        /// </summary>
        public string CurrentVersion { get; set; }
    }
}
