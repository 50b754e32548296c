using System;
using System.Net.Http;
using System.Threading.Tasks;
using fenlaNex.Core.Api;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Client for request profiles. The response types are written with full names from
    /// Service.V1.RequestProfile because that namespace is not imported, which keeps its GetById
    /// types apart from types of the same name.
    /// </summary>
    public class RestRequestProfile : RestBase, IRequestProfile
    {
        private const string RemoteControllerName = "RequestProfile";

        /// <summary>
        /// Gets details from a request profile adressed by the id
        /// </summary>
        /// <param name="profileId"></param>
        /// <returns></returns>
        public async Task<Service.V1.RequestProfile.GetByIdResponse> GetByIdAsync(int profileId)
        {
            // default cancellation token: this call cannot be cancelled.
            return await Framework.CallRestFunctionAsync<Service.V1.RequestProfile.GetByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetById", new Service.V1.RequestProfile.GetByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestProfileId = profileId
                },  default);
        }

        /// <summary>
        /// Returns a list of profiles that are created by a specified list of personels or institutions
        /// </summary>
        /// <param name="senderIds"></param>
        /// <returns></returns>
        public async Task<Service.V1.RequestProfile.GetListForMultipleSenderIdsResponse> GetListForMultipleSenderIdsAsync(params int[] senderIds)
        {
            // params lets callers pass sender ids one by one. Called with no arguments, it sends
            // an empty array, not null.
            return await Framework.CallRestFunctionAsync<Service.V1.RequestProfile.GetListForMultipleSenderIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListForMultipleSenderIds", new Service.V1.RequestProfile.GetListForMultipleSenderIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    SenderIds = senderIds
                },  default);
        }
        
        /// <summary>
        /// Created only by the framework.
        /// </summary>
        internal RestRequestProfile(RestCoreFramework framework) : base(framework)
        {

        }

        /// <summary>
        /// Gets details from a request profile adressed by the id
        /// </summary>
        /// <param name="profileId"></param>
        /// <returns></returns>
        public Service.V1.RequestProfile.GetByIdResponse GetById(int profileId)
        {
            return Framework.CallRestFunction<Service.V1.RequestProfile.GetByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetById", new Service.V1.RequestProfile.GetByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestProfileId = profileId
                });
        }

        /// <summary>
        /// Returns a list of profiles that are created by a specified list of personels or institutions
        /// </summary>
        /// <param name="senderIds"></param>
        /// <returns></returns>
        public Service.V1.RequestProfile.GetListForMultipleSenderIdsResponse GetListForMultipleSenderIds(params int[] senderIds)
        {
            // Blocking form of the sender search; calling it with no ids likewise sends an empty
            // array.
            return Framework.CallRestFunction<Service.V1.RequestProfile.GetListForMultipleSenderIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListForMultipleSenderIds", new Service.V1.RequestProfile.GetListForMultipleSenderIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    SenderIds = senderIds
                });
        }
    }
}
