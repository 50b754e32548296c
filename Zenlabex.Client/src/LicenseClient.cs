using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Zenlabex.Client.Framework.V1;

namespace Zenlabex.Client
{
    /// <summary>
    /// Client of the publisher's licence API for the usage statistics of a licence.
    /// </summary>
    public class LicenseClient
    {
        /// <summary>
        /// The publisher's address, e.g. the licence's publisher_url.
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// Sends which components of the licence are in use (POST api/v2/licenses/{licenseId}/statistics).
        /// </summary>
        public Task UploadStatisticDataAsync(Guid licenseId, UploadStatisticDataRequest request)
        {
            return new RemoteService(new Uri(BaseUrl)).PostAsync($"api/v2/licenses/{licenseId}/statistics", request, CancellationToken.None);
        }

        private class RemoteService : V1RemoteServiceBase
        {
            public RemoteService(Uri server) : base(server)
            {
            }

            public Task<object> PostAsync(string relativeUrl, object requestObject, CancellationToken cancellationToken)
            {
                return DoCallAsync<object>(relativeUrl, requestObject, cancellationToken);
            }
        }
    }

    public class UploadStatisticDataRequest
    {
        public ICollection<UploadStatisticComponent> Components { get; set; }
    }

    public class UploadStatisticComponent
    {
        public string Key { get; set; }

        public string DisplayName { get; set; }

        public UploadStatisticComponentState State { get; set; }
    }

    public enum UploadStatisticComponentState
    {
        Use,
        NotUse
    }
}
