namespace Zenlabex.Core.Api.V1.Response.Update
{
    /// <summary>
    /// Defines the available check for new version response types.
    /// </summary>
    public enum CheckForNewVersionResponseType
    {
        /// <summary>
        /// Unknown response, general error.
        /// </summary>
        Unknown,

        /// <summary>
        /// The current version is the latest version available.
        /// </summary>
        NoNewVersionAvailable,

        /// <summary>
        /// A new version is available for the product and license combination.
        /// </summary>
        NewVersionAvailable,

        /// <summary>
        /// The license does not exist.
        /// </summary>
        LicenseNotFound
    }
}
