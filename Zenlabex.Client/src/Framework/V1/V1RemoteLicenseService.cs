/*
 * Client for the server's license endpoints. The two synchronous methods pack their arguments into
 * a request body and post it through the base class to api/v1/License/<action>. The asynchronous
 * one issues a GET against a fixed v2 path. Each returns the reply deserialized from JSON by
 * V1RemoteServiceBase.
 */
using System;
using Zenlabex.Core.Api.V1.Parts;
using Zenlabex.Core.Api.V1.Request.License;
using Zenlabex.Core.Api.V1.Response.License;

namespace Zenlabex.Client.Framework.V1
{
    public class V1RemoteLicenseService : V1RemoteServiceBase, ILicenseService
    {
        #region Fields

        /// <summary>
        /// Middle segment of every v1 URL built here, e.g. api/v1/License/Refresh.
        /// </summary>
        private const string ControllerName = "License";

        #endregion

        #region Constructor

        public V1RemoteLicenseService(Uri server) : base(server)
        {
        }

        #endregion
        #region ILicenseService Members

        public GetByIdentifierResponse GetByIdentifier(string productKey, string installedVersion, Guid licenseId, Guid clientId, Guid userId, RefreshLicenseClientIdType clientIdType = RefreshLicenseClientIdType.Auto, string externalDescription = null)
        {
            // All arguments travel in one GetByIdentifierRequest; clientIdType is Auto and
            // externalDescription is null unless the caller passes them.
            var result = this.DoCall<GetByIdentifierResponse>(
                ControllerName,
                "GetByIdentifier",
                new GetByIdentifierRequest()
                    {
                        ProductKey = productKey,
                        InstalledVersion = installedVersion,
                        ClientId = clientId,
                        ClientIdType = clientIdType,
                        UserId = userId,
                        LicenseId = licenseId,
                        ExternalDescription = externalDescription,
                    });
            return result;
        }

        public RefreshLicenseResponseBody Refresh(
            string productKey,
            string installedVersion,
            Guid licenseId,
            Guid clientId,
            Guid userId,
            RefreshLicenseRequestType requestType,
            RefreshLicenseClientIdType clientIdType = RefreshLicenseClientIdType.Auto)
        {
            // Same path as GetByIdentifier, plus the requested refresh kind in RequestType. An
            // error HTTP status surfaces as the WebException thrown inside DoCall, not as a
            // response value.
            var result = this.DoCall<RefreshLicenseResponseBody>(
                ControllerName,
                "Refresh",
                new RefreshLicenseRequestBody()
                    {
                        ProductKey = productKey,
                        InstalledVersion = installedVersion,
                        LicenseId = licenseId,
                        ClientId = clientId,
                        ClientIdType = clientIdType,
                        UserId = userId,
                        RequestType = requestType
                    });

            return result;
        }

        public async System.Threading.Tasks.Task<byte[]> GetExternalDescription(Guid licenseId, System.Threading.CancellationToken cancellationToken)
        {
            // Bypasses GetRelativeUrl, so ApiVersion is not applied and the path is resolved
            // against Server as given. The null request object makes DoCallAsync send a GET, and a
            // 204 reply yields null. Otherwise Json.NET reads the byte array from a base64 string
            // in the body.
            var result = await this.DoCallAsync<byte[]>($"api/v2/licenses/{licenseId}/externaldescription/", null, cancellationToken);
            return result;
        }

        #endregion
    }
}
