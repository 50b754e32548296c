/*
 * Reads request-material assignments from the remote "RequestMaterial" controller in two forms.
 * The awaitable methods call CallRestFunctionAsync with a default cancellation token, and the
 * blocking twins call CallRestFunction with identical request objects. Both paths read the
 * framework's authentication token at call time and return the typed response unchanged.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.RequestMaterial;
 

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Implements IRequestMaterial with paired async and blocking methods. A change to one of a
    /// pair's request mapping has to be repeated in the other.
    /// </summary>
    public class RestRequestMaterial : RestBase, IRequestMaterial
    {
        /// <summary>
        /// This is the controller name for all four calls.
        /// </summary>
        private const string RemoteControllerName = "RequestMaterial";

        /// <summary>
        /// Gets information about a specific request material assignment
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            // Passing default as the cancellation token means a caller cannot cancel this call,
            // because the method takes no token of its own.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetById", new GetByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestMaterialId = id
                },  default);
        }

        /// <summary>
        /// Gets request material assignments by multiple request ids
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public async Task<GetListByMultipleRequestIdsResponse> GetListByMultipleRequestIdsAsync(int[] ids)
        {
            // The ids array becomes RequestIds and is passed by reference, not copied, with
            // default as the cancellation token.
            return await Framework.CallRestFunctionAsync<GetListByMultipleRequestIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByMultipleRequestIds", new GetListByMultipleRequestIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestIds = ids
                },  default);
        }
        
        /// <summary>
        /// The constructor is internal and only forwards the framework to the base class. Its
        /// position between the methods has no effect on behaviour.
        /// </summary>
        internal RestRequestMaterial(RestCoreFramework framework) : base(framework)
        {

        }

        /// <summary>
        /// Gets information about a specific request material assignment
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GetByIdResponse GetById(int id)
        {
            // This is the blocking twin of GetByIdAsync: it builds the same GetByIdRequest and
            // waits on CallRestFunction.
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetById", new GetByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestMaterialId = id
                });
        }

        /// <summary>
        /// Gets request material assignments by multiple request ids
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public GetListByMultipleRequestIdsResponse GetListByMultipleRequestIds(int[] ids)
        {
            // This is the blocking twin of GetListByMultipleRequestIdsAsync, with the same
            // RequestIds mapping and no cancellation argument at all.
            return Framework.CallRestFunction<GetListByMultipleRequestIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByMultipleRequestIds", new GetListByMultipleRequestIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestIds = ids
                });
        }
    }
}
