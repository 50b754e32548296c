/*
 * Exposes the remote AdditionalField controller: lookup by id, a full list, and lists filtered by
 * order, by one request id, by several request ids, or by request ids together with form block
 * ids. Each operation has an async method returning a task and a blocking twin with the same
 * arguments. Both versions build the same request type and pass it, with the controller name and
 * operation string, to the matching RestCoreFramework call. The authentication token is read from
 * the framework on each call rather than stored, and the class holds no other state, so calls need
 * no particular order.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.AdditionalField;

namespace fenlaNex.Core.Rest
{
    public class RestAdditionalField : RestBase, IAdditionalField
    {
        /// <summary>
        /// Shared by every call in this class; a rename here redirects all of them to another
        /// remote controller, while the operation strings beside it stay as they are.
        /// </summary>
        private const string RemoteControllerName = "AdditionalField";

        internal RestAdditionalField(RestCoreFramework framework) : base(framework)
        {
        }

        #region GetById

        /// <summary>
        /// Awaits the framework's async call and returns its response unchanged; the id travels as
        /// AdditionalFieldId, not under a generic name.
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
            {
                Token = Framework.AuthenticationToken,
                AdditionalFieldId = id
            });
        }

        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
            {
                Token = Framework.AuthenticationToken,
                AdditionalFieldId = id
            });
        }

        #endregion

        #region GetList

        /// <summary>
        /// Sends only the token, so the result depends on no caller input; GetList below builds an
        /// identical request.
        /// </summary>
        public async Task<GetListResponse> GetListAsync()
        {
            return await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", new GetListRequest
            {
                Token = Framework.AuthenticationToken,
            });
        }

        public GetListResponse GetList()
        {
            return Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", new GetListRequest
            {
                Token = Framework.AuthenticationToken,
            });
        }

        #endregion

        #region GetListByOrderId

        public async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(int orderId)
        {
            return await Framework.CallRestFunctionAsync<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest
            {
                Token = Framework.AuthenticationToken,

                OrderId = orderId,
            });
        }

        public GetListByOrderIdResponse GetListByOrderId(int orderId)
        {
            return Framework.CallRestFunction<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest
            {
                Token = Framework.AuthenticationToken,
                OrderId = orderId,
            });
        }

        #endregion

        #region GetListByRequestId

        /// <summary>
        /// Takes a single request id. GetListByMultipleRequestIds fetches several request ids in
        /// one call instead of one call per id.
        /// </summary>
        public async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(int requestId)
        {
            return await Framework.CallRestFunctionAsync<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest
            {
                Token = Framework.AuthenticationToken,
                RequestId = requestId
            });
        }

        public GetListByRequestIdResponse GetListByRequestId(int requestId)
        {
            return Framework.CallRestFunction<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest
            {
                Token = Framework.AuthenticationToken,
                RequestId = requestId
            });
        }

        #endregion

        #region GetListByMultipleRequestIds

        /// <summary>
        /// The caller's array goes into the request as it is, with no check here for null or empty
        /// arrays; the framework call and the remote service receive it unchanged.
        /// </summary>
        public async Task<GetListByMultipleRequestIdsResponse> GetListByMultipleRequestIdsAsync(int[] requestIds)
        {
            return await Framework.CallRestFunctionAsync<GetListByMultipleRequestIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleRequestIds", new GetListByMultipleRequestIdsRequest
            {
                Token = Framework.AuthenticationToken,
                RequestIds = requestIds
            });
        }

        public GetListByMultipleRequestIdsResponse GetListByMultipleRequestIds(int[] requestIds)
        {
            return Framework.CallRestFunction<GetListByMultipleRequestIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleRequestIds", new GetListByMultipleRequestIdsRequest
            {
                Token = Framework.AuthenticationToken,
                RequestIds = requestIds
            });
        }
        #endregion

        #region GetListByMultipleRequestIdsAndFormBlockIds

        /// <summary>
        /// Arguments come in this order: requestIds first, then formBlockIds. Both arrays pass
        /// through unchanged, and the order of the initializer lines does not matter because they
        /// set different properties.
        /// </summary>
        public async Task<GetListByMultipleRequestIdsAndFormBlockIdsResponse> GetListByMultipleRequestIdsAndFormBlockIdsAsync(int[] requestIds, int[] formBlockIds)
        {
            return await Framework.CallRestFunctionAsync<GetListByMultipleRequestIdsAndFormBlockIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleRequestIdsAndFormBlockIds", new GetListByMultipleRequestIdsAndFormBlockIdsRequest
            {
                Token = Framework.AuthenticationToken,
                FormBlockIds = formBlockIds,
                RequestIds = requestIds
            });
        }

        /// <summary>
        /// Builds the same request as the async version above, so a field added to one must be
        /// added to the other to keep the two in step.
        /// </summary>
        public GetListByMultipleRequestIdsAndFormBlockIdsResponse GetListByMultipleRequestIdsAndFormBlockIds(int[] requestIds, int[] formBlockIds)
        {
            return Framework.CallRestFunction<GetListByMultipleRequestIdsAndFormBlockIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleRequestIdsAndFormBlockIds", new GetListByMultipleRequestIdsAndFormBlockIdsRequest
            {
                Token = Framework.AuthenticationToken,
                RequestIds = requestIds,
                FormBlockIds = formBlockIds
            });
        }

        #endregion
    }
}
