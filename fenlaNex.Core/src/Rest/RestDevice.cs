/*
 * Maps each IDevice operation onto a Service call at version 1. Every method fills a request with
 * the framework's current token and its argument, then passes it to CallRestFunction or
 * CallRestFunctionAsync under the "Device" controller name. Each synchronous method has an awaited
 * asynchronous partner.
 */
using fenlaNex.Core.Service.V1.Device;
using fenlaNex.Core.Api;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// REST implementation of interface IDevice
    /// </summary>
    public class RestDevice : RestBase, IDevice
    {
        /// <summary>
        /// Controller name shared by all device calls.
        /// </summary>
        private const string RemoteControllerName = "Device";
        /// <summary>
        /// Internal constructor; the framework is kept by RestBase.
        /// </summary>
        internal RestDevice(RestCoreFramework framework) : base(framework) { }

        /// <summary>
        /// The id is sent as DeviceId without any check.
        /// </summary>
        public GetByIdResponse GetById(int deviceId)
        {
            GetByIdRequest request = new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DeviceId = deviceId
            };

            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", request);
        }

        public GetListResponse GetList()
        {
            GetListRequest request = new GetListRequest()
            {
                Token = Framework.AuthenticationToken
            };

            // Only the token is sent, with no filter.
            return Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", request);
        }

        /// <summary>
        /// Several ids go in one request; the array, null or empty included, is placed in DeviceIds
        /// as passed.
        /// </summary>
        public GetListByIdResponse GetListById(int[] deviceIds)
        {
            GetListByIdRequest request = new GetListByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DeviceIds = deviceIds
            };

            return Framework.CallRestFunction<GetListByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListById", request);
        }

        // Async versions

        public async Task<GetByIdResponse> GetByIdAsync(int deviceId)
        {
            // Asynchronous partners use the same operation names, implementation type and version
            // as the synchronous methods.
            GetByIdRequest request = new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DeviceId = deviceId
            };

            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", request);
        }

        public async Task<GetListResponse> GetListAsync()
        {
            GetListRequest request = new GetListRequest()
            {
                Token = Framework.AuthenticationToken
            };

            return await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", request);
        }

        public async Task<GetListByIdResponse> GetListByIdAsync(int[] deviceIds)
        {
            GetListByIdRequest request = new GetListByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DeviceIds = deviceIds
            };

            // Same route and DeviceIds field as the synchronous GetListById.
            return await Framework.CallRestFunctionAsync<GetListByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListById", request);
        }
    }
}
