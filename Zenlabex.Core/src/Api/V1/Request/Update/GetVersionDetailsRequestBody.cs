namespace Zenlabex.Core.Api.V1.Request.Update
{
    using System;

    /// <summary>
    /// Represents get version details request.
    /// </summary>
    public class GetVersionDetailsRequestBody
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
        /// Details of this version.
        /// </summary>
        public string Version { get; set; }
    }
}
