/*
 * Client-side proxy for the remote FormBlock service. Each public method wraps one remote call: it
 * copies its arguments and the framework's current authentication token into a typed request. It
 * then hands that request to the shared RestCoreFramework with the Service implementation type,
 * version 1 and this controller's name. Every operation exists as an awaited asynchronous method
 * and as a blocking method that send identical requests, so an operation that is added or renamed
 * has to be changed in both forms. The class keeps no state beyond the Framework reference
 * inherited from RestBase.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.FormBlock;
using System.Threading.Tasks;
namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Implements IFormBlock. The Service.V1.FormBlock using makes names such as GetByIdResponse
    /// and CreateByTemplateResponse resolve to the form block variants here, not to same-named
    /// types in other service namespaces.
    /// </summary>
    public class RestFormBlock : RestBase, IFormBlock
    {
        /// <summary>
        /// Controller name sent with every call; the action name strings passed beside it must
        /// match actions on that remote controller.
        /// </summary>
        private const string RemoteControllerName = "FormBlock";

        /// <summary>
        /// Internal, so instances are created only by code in this assembly; the framework passed
        /// here supplies both the transport and the token every method reads.
        /// </summary>
        internal RestFormBlock(RestCoreFramework framework)
            : base(framework)
        {            
        }        

        /// <summary>
        /// Internal use only for duplication of webservers
        /// </summary>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.FormBlockInfo formBlock)
        {
            // The parameter is the info type nested in GetByIdResponse, so a block read with
            // GetById can be passed straight back to be created as a copy. The token is read from
            // the framework at call time, so a token replaced later is used by the next call.
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlock = formBlock
            });
        }

        /// <summary>
        /// Returns all available FormBlock informations for a specific id
        /// </summary>
        public async  Task<GetByIdResponse> GetByIdAsync(int id)
        {
            // The id travels as FormBlockId; the generic argument must match the result type of
            // the GetById action.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockId = id
            });
        }

        /// <summary>
        /// Retrieves a defined FormBlock list for a specific form id
        /// </summary>
        public async Task<GetListByFormIdResponse> GetListByFormIdAsync(int formId)
        {
            // Filters by the owning form's id, sent as FormId, not by a block id.
            return await Framework.CallRestFunctionAsync<GetListByFormIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByFormId", new GetListByFormIdRequest()
            {
                Token = Framework.AuthenticationToken,
                FormId = formId
            });
        }

        /// <summary>
        /// Retrieves a FormBlock list for multiple FormId
        /// </summary>
        public async Task<GetListByMultipleFormIdsResponse> GetListByMultipleFormIdsAsync(int[] formIds)
        {
            // The array is assigned to FormIds unchanged, with no null or empty check here, and is
            // passed on to CallRestFunctionAsync as given.
            return await Framework.CallRestFunctionAsync<GetListByMultipleFormIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleFormIds", new GetListByMultipleFormIdsRequest()
            {
                Token = Framework.AuthenticationToken,
                FormIds = formIds
            });
        }

        /// <summary>
        /// Internal use only for web portal
        /// </summary>
        public async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(int requestId)
        {
            // Keyed by a request id, sent as RequestId.
            return await Framework.CallRestFunctionAsync<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest()
            {
                Token = Framework.AuthenticationToken,
                RequestId = requestId
            });
        }
        /// <summary>
        /// Internal use only for duplication of webservers
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.FormBlockInfo formBlock)
        {
            // Blocking counterpart of CreateByTemplateAsync: same request, sent through
            // CallRestFunction instead of the awaited call.
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlock = formBlock
            });
        }

        /// <summary>
        /// Returns all available FormBlock informations for a specific id
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            // Same request as GetByIdAsync, returned without awaiting.
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockId = id
            });
        }

        /// <summary>
        /// Retrieves a defined FormBlock list for a specific form id
        /// </summary>
        public GetListByFormIdResponse GetListByFormId(int formId)
        {
            // Blocking form of GetListByFormIdAsync.
            return Framework.CallRestFunction<GetListByFormIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByFormId", new GetListByFormIdRequest()
            {
                Token = Framework.AuthenticationToken,
                FormId = formId
            });
        }

        /// <summary>
        /// Retrieves a FormBlock list for multiple FormId
        /// </summary>
        public GetListByMultipleFormIdsResponse GetListByMultipleFormIds(int[] formIds)
        {
            // Blocking form of GetListByMultipleFormIdsAsync; the array is likewise passed
            // unchecked.
            return Framework.CallRestFunction<GetListByMultipleFormIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleFormIds", new GetListByMultipleFormIdsRequest()
            {
                Token = Framework.AuthenticationToken,
                FormIds = formIds
            });
        }

        /// <summary>
        /// Internal use only for web portal
        /// </summary>
        public GetListByRequestIdResponse GetListByRequestId(int requestId)
        {
            // Blocking form of GetListByRequestIdAsync.
            return Framework.CallRestFunction<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest()
            {
                Token = Framework.AuthenticationToken,
                RequestId = requestId
            });
        }
    }
}
