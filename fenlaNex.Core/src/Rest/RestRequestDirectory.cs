/*
 * Wraps the remote "RequestDirectory" controller as awaitable methods. Each method fills a request
 * object from the V1 RequestDirectory namespace, stamps it with the framework's current
 * authentication token, and awaits CallRestFunctionAsync with the controller and function names
 * and the caller's cancellation token, returning the typed response untouched. Directories are
 * addressed by laboratory id when listed or created and by directory id afterwards, while
 * membership changes take a directory id plus an array of request ids. The lookup from a request
 * to its directories sits here too, alongside RestRequest's call that removes a request from all
 * of them.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.RequestDirectory;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Implements IRequestDirectory. As in RestRequest, no method catches exceptions or inspects
    /// the response, so failures and cancellation reach the caller directly from the await.
    /// </summary>
    public class RestRequestDirectory : RestBase, IRequestDirectory
    {
        /// <summary>
        /// Every function name in this class is resolved under this controller. Unqualified type
        /// names such as GetByIdResponse resolve through the Service.V1.RequestDirectory using
        /// directive.
        /// </summary>
        private const string RemoteControllerName = "RequestDirectory";

        /// <summary>
        /// The constructor is internal, so instances come only from code in this assembly. The
        /// framework is handed to the base class, and the instance keeps no other state.
        /// </summary>
        internal RestRequestDirectory(RestCoreFramework framework) : base(framework)
        {
            
        }

        /// <summary>
        /// Returns a list of all request directories
        /// </summary>
        /// <param name="laboratoryId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetDirectoriesByLaboratoryIdResponse> GetDirectoriesByLaboratoryIdAsync(int laboratoryId, CancellationToken cancellationToken)
        {
            // Only the laboratory id and the token are sent; this method adds no paging or
            // filtering.
            return await Framework.CallRestFunctionAsync<GetDirectoriesByLaboratoryIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetDirectoriesByLaboratoryId", new GetDirectoriesByLaboratoryIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                },  cancellationToken);
        }

        /// <summary>
        /// Returns a list of all requests in a directory
        /// </summary>
        /// <param name="requestDirectoryId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetRequestsByRequestDirectoryIdResponse> GetRequestsByRequestDirectoryIdAsync(int requestDirectoryId, CancellationToken cancellationToken)
        {
            // The directory id becomes RequestDirectoryId, and the directory's contents come back
            // in the typed response without any local unpacking.
            return await Framework.CallRestFunctionAsync<GetRequestsByRequestDirectoryIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetRequestsByRequestDirectoryId", new GetRequestsByRequestDirectoryIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestDirectoryId = requestDirectoryId
                },  cancellationToken);
        }

        /// <summary>
        /// Creates a request directory
        /// </summary>
        /// <param name="laboratoryId"></param>
        /// <param name="name"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CreateResponse> CreateAsync(int laboratoryId, string name, CancellationToken cancellationToken)
        {
            // Creation needs the laboratory id and a name. The name string is forwarded without
            // trimming, null checks or a local uniqueness test.
            return await Framework.CallRestFunctionAsync<CreateResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "Create", new CreateRequest()
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId,
                    Name = name
                },  cancellationToken);
        }

        /// <summary>
        /// Deletes a request directory
        /// </summary>
        /// <param name="requestDirectoryId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteByIdResponse> DeleteByIdAsync(int requestDirectoryId, CancellationToken cancellationToken)
        {
            // The parameter is mapped to RequestDirectoryId, not to a generic Id property as in
            // RestRequest.DeleteByIdAsync, so the property names differ between the two
            // controllers' delete calls.
            return await Framework.CallRestFunctionAsync<DeleteByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "DeleteById", new DeleteByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestDirectoryId = requestDirectoryId
                },  cancellationToken);
        }

        /// <summary>
        /// Returns a request directory
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetByIdResponse> GetByIdAsync(int id, CancellationToken cancellationToken)
        {
            // The id parameter is stored as RequestDirectoryId. The response type here is the
            // RequestDirectory namespace's GetByIdResponse.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetById", new GetByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestDirectoryId = id
                },  cancellationToken);
        }

        /// <summary>
        /// Modifies a directory
        /// </summary>
        /// <param name="requestDirectory"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.RequestDirectoryInfo requestDirectory, CancellationToken cancellationToken)
        {
            // The call takes the RequestDirectoryInfo type nested in GetByIdResponse, the result
            // of GetByIdAsync, and sends it whole. There is no separate id argument, so
            // identification rides inside that object.
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "UpdateById", new UpdateByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestDirectory = requestDirectory
                },  cancellationToken);
        }

        /// <summary>
        /// Adds requests to a request directory
        /// </summary>
        /// <param name="requestDirectoryId"></param>
        /// <param name="requestId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddRequestsByIdResponse> AddRequestsByIdAsync(int requestDirectoryId, int[] requestId, CancellationToken cancellationToken)
        {
            // Despite its singular name, requestId is an array and is assigned as is to the
            // RequestId property, so several requests join the directory in one call.
            return await Framework.CallRestFunctionAsync<AddRequestsByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "AddRequestsById", new AddRequestsByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestDirectoryId = requestDirectoryId,
                    RequestId = requestId
                },  cancellationToken);
        }

        /// <summary>
        /// Removes a request from a request directory
        /// </summary>
        /// <param name="requestDirectoryId"></param>
        /// <param name="requestId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RemoveRequestsByIdResponse> RemoveRequestsByIdAsync(int requestDirectoryId, int[] requestId, CancellationToken cancellationToken)
        {
            // This mirrors AddRequestsByIdAsync with the same two properties. An empty or null
            // array is forwarded without a local check.
            return await Framework.CallRestFunctionAsync<RemoveRequestsByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "RemoveRequestsById", new RemoveRequestsByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestDirectoryId = requestDirectoryId,
                    RequestId = requestId
                },  cancellationToken);
        }

        /// <summary>
        /// Returns a list of request directories that include a request
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetDirectoriesByRequestIdResponse> GetDirectoriesByRequestIdAsync(int requestId, CancellationToken cancellationToken)
        {
            // This is the reverse of GetRequestsByRequestDirectoryIdAsync: it sends a request id
            // and gets the directories back in the response.
            return await Framework.CallRestFunctionAsync<GetDirectoriesByRequestIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetDirectoriesByRequestId", new GetDirectoriesByRequestIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId
                },  cancellationToken);
        }

        /// <summary>
        /// Returns a list of available requests to be added to a container
        /// </summary>
        /// <param name="id"></param>
        /// <param name="searchTerm"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetAvailableRequestsByContainerIdResponse> GetAvailableRequestsByContainerIdAsync(int id, string searchTerm, CancellationToken cancellationToken)
        {
            // The id parameter becomes ContainerId, not a directory id. The searchTerm string,
            // which may be null or empty, is passed on unchanged.
            return await Framework.CallRestFunctionAsync<GetAvailableRequestsByContainerIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetAvailableRequestsByContainerId", new GetAvailableRequestsByContainerIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = id,
                    SearchTerm = searchTerm
                },  cancellationToken);
        }
    }
}
