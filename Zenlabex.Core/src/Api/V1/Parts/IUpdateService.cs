using Zenlabex.Core.Api.V1.Response.Update;
using System;

namespace Zenlabex.Core.Api.V1.Parts
{
    /// <summary>
    /// Defines the update service.
    /// </summary>
    public interface IUpdateService
    {
        /// <summary>
        /// Checks for new version.
        /// </summary>
        /// <param name="publicKey"></param>
        /// <param name="clientId"></param>
        /// <param name="userId"></param>
        /// <param name="licenseId"></param>
        /// <param name="customerKey"></param>
        /// <param name="currentVersion"></param>
        /// <returns></returns>
        CheckForNewVersionResponseBody CheckForNewVersion(string publicKey, Guid clientId, Guid userId, Guid licenseId, string customerKey, string currentVersion);

        /// <summary>
        /// Gets details of a version.
        /// </summary>
        /// <param name="publicKey"></param>
        /// <param name="clientId"></param>
        /// <param name="userId"></param>
        /// <param name="licenseId"></param>
        /// <param name="customerKey"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        GetVersionDetailsResponseBody GetVersionDetails(string publicKey, Guid clientId, Guid userId, Guid licenseId, string customerKey, string version);
    }
}
