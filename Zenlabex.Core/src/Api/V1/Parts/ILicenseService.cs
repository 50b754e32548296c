using Zenlabex.Core.Api.V1.Request.License;
using Zenlabex.Core.Api.V1.Response.License;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Zenlabex.Core.Api.V1.Parts
{
    /// <summary>
    /// Defines the license service.
    /// </summary>
    public interface ILicenseService
    {
        /// <summary>
        /// Refreshs an existing license and request a new license.
        /// </summary>
        /// <param name="productKey">Product key.</param>
        /// <param name="installedVersion">Installed version of product.</param>
        /// <param name="licenseId">License id.</param>
        /// <param name="clientId">Product client id.</param>
        /// <param name="userId">Product user id.</param>
        /// <param name="requestType">Request type.</param>
        /// <param name="clientIdType">Client id type.</param>
        /// <returns></returns>
        RefreshLicenseResponseBody Refresh(string productKey, string installedVersion, Guid licenseId, Guid clientId, Guid userId, RefreshLicenseRequestType requestType, RefreshLicenseClientIdType clientIdType = RefreshLicenseClientIdType.V1);

        /// <summary>
        /// Gets a license by its identifier.
        /// </summary>
        /// <param name="productKey">Product key.</param>
        /// <param name="installedVersion">Installed version of product.</param>
        /// <param name="licenseId">License id.</param>
        /// <param name="clientId">Product client id.</param>
        /// <param name="userId">Product user id.</param>
        /// <param name="clientIdType">Client id type.</param>
        /// <param name="externalDescription">Client external description of license.</param>
        /// <returns></returns>
        GetByIdentifierResponse GetByIdentifier(string productKey, string installedVersion, Guid licenseId, Guid clientId, Guid userId, RefreshLicenseClientIdType clientIdType = RefreshLicenseClientIdType.V1, string externalDescription = null);

        /// <summary>
        /// Gets the external description of a license.
        /// </summary>
        /// <param name="licenseId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<byte[]> GetExternalDescription(Guid licenseId, CancellationToken cancellationToken);
    }
}
