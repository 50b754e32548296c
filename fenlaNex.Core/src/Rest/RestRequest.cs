/*
 * Exposes the remote "Request" controller as awaitable C# methods. Each public method copies its
 * arguments into a request object from the V1 Request namespace and adds the framework's
 * authentication token, read at the moment of the call. It then awaits the framework's
 * CallRestFunctionAsync with the Service implementation type, the literal 1, the controller name,
 * a function-name string and the caller's cancellation token. The typed response comes back
 * unchanged. The class keeps no state beyond the controller name constant, and no argument is
 * checked locally, so ids, arrays and strings, null included, reach the framework exactly as
 * passed.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Request;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Implements IRequest. No method catches anything or looks at the response, so any exception
    /// or cancellation raised inside CallRestFunctionAsync surfaces directly from the awaited call.
    /// </summary>
    public class RestRequest : RestBase, IRequest
    {
        /// <summary>
        /// Shared by every call in this class, so changing it redirects all of them at once. Each
        /// function name, by contrast, is a separate string literal inside its own method.
        /// </summary>
        private const string RemoteControllerName = "Request";
            
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the wrapper. The
        /// framework it receives is passed straight to the base class, and that is the only state
        /// the instance is given.
        /// </summary>
        internal RestRequest(RestCoreFramework framework) : base(framework)
        {

        }
        
        /// <summary>
        /// Add materials to a request
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="materialIds"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddMaterialsByIdResponse> AddMaterialsByIdAsync(int requestId, int[] materialIds, CancellationToken cancellationToken)
        {
            // Both ids go out in one call. The materialIds array reference is assigned to the
            // request object rather than copied, so changes the caller makes to that array before
            // the call runs are what get sent.
            return await Framework.CallRestFunctionAsync<AddMaterialsByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "AddMaterialsById", new AddMaterialsByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId,
                    MaterialIds = materialIds
                },  cancellationToken);
        }

        /// <summary>
        /// Adds a request with the given parameters to the database
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.RequestInfo request, CancellationToken cancellationToken)
        {
            // The template is a GetByIdResponse.RequestInfo, the type nested in the response of
            // GetByIdAsync. It is sent whole, with only the token set beside it and no field
            // overwritten here.
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest()
                {
                    Token = Framework.AuthenticationToken,
                    Request = request
                },  cancellationToken);
        }

        /// <summary>
        /// Gets a request with the specified id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetByIdResponse> GetByIdAsync(int id, CancellationToken cancellationToken)
        {
            // The id parameter becomes RequestId. The unqualified GetByIdRequest and
            // GetByIdResponse resolve through the Service.V1.Request using directive, not to the
            // same-named types that RestRequestDirectory uses.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetById", new GetByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = id
                },  cancellationToken);
        }

        /// <summary>
        /// Updates a request with the given parameters
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.RequestInfo request, CancellationToken cancellationToken)
        {
            // Only the RequestInfo object and the token are sent, with no separate id argument, so
            // whatever identifies the request to update must travel inside that object.
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "UpdateById", new UpdateByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    Request = request
                },  cancellationToken);
        }
            
        /// <summary>
        /// This method sends nothing but the laboratory id.
        /// GetListForLaboratoryBySearchCriteriaAsync below targets the same laboratory id but adds
        /// a search term, behaviors and request-id filters.
        /// </summary>
        public async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(int laboratoryId, CancellationToken cancellationToken)
        {
            // As in every method here, the await only unwraps the framework's task. No field of
            // the response is checked before it is returned to the caller.
            return await Framework.CallRestFunctionAsync<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByLaboratoryId", new GetListByLaboratoryIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                },  cancellationToken);
        }
            
        /// <summary>
        /// Search for requests using the given parameters
        /// </summary>
        /// <param name="laboratoryId"></param>
        /// <param name="searchTerm"></param>
        /// <param name="behavior"></param>
        /// <param name="requestIds"></param>
        /// <param name="requestIdBehavior"></param>
        /// <param name="specialPurpose"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetListForLaboratoryBySearchCriteriaResponse> GetListForLaboratoryBySearchCriteriaAsync(int laboratoryId, string searchTerm, GetListForLaboratoryBySearchCriteriaRequest.SearchBehavior behavior, int[] requestIds,
            GetListForLaboratoryBySearchCriteriaRequest.RequestBehavior requestIdBehavior,
            GetListForLaboratoryBySearchCriteriaRequest.SearchSpecialPurposeFlag specialPurpose, CancellationToken cancellationToken)
        {
            // All six inputs are assigned to named properties, so the order of the signature's
            // parameters has no bearing on the request object. requestIds and requestIdBehavior
            // are independent arguments, and nothing here requires one to be set when the other
            // is.
            return await Framework.CallRestFunctionAsync<GetListForLaboratoryBySearchCriteriaResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListForLaboratoryBySearchCriteria", new GetListForLaboratoryBySearchCriteriaRequest()
                {
                    Token = Framework.AuthenticationToken,
                    Behavior = behavior,
                    LaboratoryId = laboratoryId,
                    RequestIdBehavior = requestIdBehavior,
                    RequestIds = requestIds,
                    SearchTerm = searchTerm,
                    SpecialPurpose = specialPurpose
                },  cancellationToken);
        }

        /// <summary>
        /// Removes all materials from a request
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RemoveFromMaterialsByIdResponse> RemoveFromMaterialsByIdAsync(int requestId, CancellationToken cancellationToken)
        {
            // Only the request id is sent, with no list of materials.
            // RemoveMaterialsByMaterialIdsAsync is the call that names specific material ids to
            // drop.
            return await Framework.CallRestFunctionAsync<RemoveFromMaterialsByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "RemoveFromMaterialsById", new RemoveFromMaterialsByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId
                },  cancellationToken);
        }

        /// <summary>
        /// Removes a request from all directories.
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RemoveFromRequestDirectoriesByIdResponse> RemoveFromRequestDirectoriesByIdAsync(int requestId, CancellationToken cancellationToken)
        {
            // Only the request id is sent. Changing directory membership from the directory side
            // goes through RestRequestDirectory.RemoveRequestsByIdAsync, which takes a directory
            // id and an array of request ids.
            return await Framework.CallRestFunctionAsync<RemoveFromRequestDirectoriesByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "RemoveFromRequestDirectoriesById", new RemoveFromRequestDirectoriesByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId
                },  cancellationToken);
        }

        /// <summary>
        /// Get a List of requests by multiple ids
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetListByMultipleIdsResponse> GetListByMultipleIdsAsync(int[] ids, CancellationToken cancellationToken)
        {
            // The ids parameter becomes RequestIds. An empty or null array is not short-circuited
            // locally and still goes through CallRestFunctionAsync.
            return await Framework.CallRestFunctionAsync<GetListByMultipleIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByMultipleIds", new GetListByMultipleIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestIds = ids
                },  cancellationToken);
        }

        /// <summary>
        /// Returns a List of requests by multiple profile ids
        /// </summary>
        /// <param name="profileIds"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetListByMultipleProfileIdsResponse> GetListByMultipleProfileIdsAsync(int[] profileIds, CancellationToken cancellationToken)
        {
            // The profileIds array is forwarded as ProfileIds without being copied, deduplicated
            // or checked for null.
            return await Framework.CallRestFunctionAsync<GetListByMultipleProfileIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByMultipleProfileIds", new GetListByMultipleProfileIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    ProfileIds = profileIds
                },  cancellationToken);
        }

        /// <summary>
        /// Get a List of requests by multiple order ids
        /// </summary>
        /// <param name="orderIds"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetListByMultipleOrderIdsResponse> GetListByMultipleOrderIdsAsync(int[] orderIds, CancellationToken cancellationToken)
        {
            // The orderIds array maps one to one onto OrderIds, and the array is passed by
            // reference, as with every array argument in this class.
            return await Framework.CallRestFunctionAsync<GetListByMultipleOrderIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByMultipleOrderIds", new GetListByMultipleOrderIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    OrderIds = orderIds
                },  cancellationToken);
        }

        /// <summary>
        /// Returns a request with the specified ident.
        /// </summary>
        /// <param name="laboratoryId"></param>
        /// <param name="requestIdent"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetByIdentResponse> GetByIdentAsync(int laboratoryId, string requestIdent, CancellationToken cancellationToken)
        {
            // The ident string is sent together with a laboratory id rather than on its own. It is
            // not trimmed or checked for null before assignment.
            return await Framework.CallRestFunctionAsync<GetByIdentResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetByIdent", new GetByIdentRequest()
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId,
                    RequestIdent = requestIdent
                },  cancellationToken);
        }

        /// <summary>
        /// Gets all aliases for a given request
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetAliasListByRequestIdResponse> GetAliasListByRequestIdAsync(int requestId, CancellationToken cancellationToken)
        {
            // Only the request id is sent. The aliases come back inside the typed response and are
            // not unpacked here.
            return await Framework.CallRestFunctionAsync<GetAliasListByRequestIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetAliasListByRequestId", new GetAliasListByRequestIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId
                },  cancellationToken);
        }

        /// <summary>
        /// Removes the specified aliases from the given request
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="aliasIds"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RemoveAliasesByIdsResponse> RemoveAliasesByIdsAsync(int requestId, int[] aliasIds, CancellationToken cancellationToken)
        {
            // Aliases are removed by numeric ids, while AddAliasesAsync adds them as strings, so
            // the two calls do not take the same kind of input.
            return await Framework.CallRestFunctionAsync<RemoveAliasesByIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "RemoveAliasesByIds", new RemoveAliasesByIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId,
                    AliasIds = aliasIds
                },  cancellationToken);
        }

        /// <summary>
        /// Add aliases to the specified request
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="aliases"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddAliasesResponse> AddAliasesAsync(int requestId, string[] aliases, CancellationToken cancellationToken)
        {
            // Duplicate or empty strings in aliases are not filtered; the array goes out exactly
            // as given, together with the target request id.
            return await Framework.CallRestFunctionAsync<AddAliasesResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "AddAliases", new AddAliasesRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId,
                    Aliases = aliases
                },  cancellationToken);
        }
        
        /// <summary>
        /// Deletes a specified request
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteByIdResponse> DeleteByIdAsync(int id, CancellationToken cancellationToken)
        {
            // The id is assigned to a property named Id, not RequestId as in most request objects
            // of this class, so this mapping follows the DeleteByIdRequest shape.
            return await Framework.CallRestFunctionAsync<DeleteByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "DeleteById", new DeleteByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    Id = id
                },  cancellationToken);
        }

        /// <summary>
        /// Removes the specified materials from a request, using the material id
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="materialIdsToRemove"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RemoveMaterialsByMaterialIdsResponse> RemoveMaterialsByMaterialIdsAsync(int requestId, int[] materialIdsToRemove, CancellationToken cancellationToken)
        {
            // The array is assigned to MaterialIdsToRemove beside the request id. An empty array
            // still produces a call.
            return await Framework.CallRestFunctionAsync<RemoveMaterialsByMaterialIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "RemoveMaterialsByMaterialIds", new RemoveMaterialsByMaterialIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId,
                    MaterialIdsToRemove = materialIdsToRemove
                },  cancellationToken);
        }

        /// <summary>
        /// Removes the specified tests from a request, using the test id
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="testIdsToRemove"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RemoveTestsByTestIdsResponse> RemoveTestsByTestIdsAsync(int requestId, int[] testIdsToRemove, CancellationToken cancellationToken)
        {
            // This mirrors RemoveMaterialsByMaterialIdsAsync, with test ids in TestIdsToRemove.
            // Both ids are forwarded unchecked.
            return await Framework.CallRestFunctionAsync<RemoveTestsByTestIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "RemoveTestsByTestIds", new RemoveTestsByTestIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId,
                    TestIdsToRemove = testIdsToRemove
                },  cancellationToken);
        }

        /// <summary>
        /// Marks the additional information for this request as read
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<SetAddtionalInformationReadResponse> SetAddtionalInformationReadAsync(int requestId, CancellationToken cancellationToken)
        {
            // The function-name string is sent exactly as written and has to match the remote
            // action's name character for character. Renaming the C# method does not change what
            // is called.
            return await Framework.CallRestFunctionAsync<SetAddtionalInformationReadResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "SetAddtionalInformationRead", new SetAddtionalInformationReadRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId
                },  cancellationToken);
        }

        /// <summary>
        /// Gets a list of individual requests by multiple Sender Ids
        /// </summary>
        /// <param name="senderIds"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetIndividualRequestsBySenderIdsResponse> GetIndividualRequestsBySenderIdsAsync(int[] senderIds, CancellationToken cancellationToken)
        {
            // The senderIds array becomes SenderIds. No local filtering by sender or request kind
            // takes place; any selection is whatever the remote function returns.
            return await Framework.CallRestFunctionAsync<GetIndividualRequestsBySenderIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetIndividualRequestsBySenderIds", new GetIndividualRequestsBySenderIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    SenderIds = senderIds
                },  cancellationToken);
        }
    }
}
