/*
 * Client for the server's update endpoints. Both methods copy the license identity values and a
 * version string into a request body and post it through the base class to api/v1/Update/<action>,
 * returning the deserialized reply. UpdateManager calls them to learn whether a newer version
 * exists and which files make it up.
 */
using System;
using Zenlabex.Core.Api.V1.Request.Update;
using Zenlabex.Core.Api.V1.Response.Update;
using Zenlabex.Core.Api.V1.Parts;

namespace Zenlabex.Client.Framework.V1
{
    public class V1RemoteUpdateService : V1RemoteServiceBase, IUpdateService
    {
        #region Fields

        /// <summary>
        /// Middle segment of both URLs built here, e.g. api/v1/Update/GetVersionDetails.
        /// </summary>
        private const string ControllerName = "Update";

        #endregion

        #region Constructor

        public V1RemoteUpdateService(Uri server) : base(server)
        {
        }

        #endregion
        #region IUpdateService Members

        public CheckForNewVersionResponseBody CheckForNewVersion(
            string publicKey,
            Guid clientId, Guid userId, Guid licenseId,
            string customerKey, string currentVersion)
        {
            // currentVersion goes out as CurrentVersion; UpdateManager passes the version it read
            // from its entry assembly.
            var result = this.DoCall<CheckForNewVersionResponseBody>(
                ControllerName,
                "CheckForNewVersion",
                new CheckForNewVersionRequestBody()
                    {
                        PublicKey = publicKey,
                        ClientId = clientId,
                        UserId = userId,
                        LicenseId = licenseId,
                        CustomerKey = customerKey,
                        CurrentVersion = currentVersion
                    });
            return result;
        }

        public GetVersionDetailsResponseBody GetVersionDetails(
            string publicKey,
            Guid clientId, Guid userId, Guid licenseId,
            string customerKey, string version)
        {
            // Unlike in CheckForNewVersion, version names the release to describe, not the
            // installed one. UpdateManager.DownloadVersion drives its download loop from the Files
            // list in this reply.
            var result = this.DoCall<GetVersionDetailsResponseBody>(
                ControllerName,
                "GetVersionDetails",
                new GetVersionDetailsRequestBody()
                    {
                        PublicKey = publicKey,
                        ClientId = clientId,
                        UserId = userId,
                        LicenseId = licenseId,
                        CustomerKey = customerKey,
                        Version = version,
                    });
            return result;
        }

        #endregion
    }
}
