/*
 * Forwards OrderRequest operations to the remote service: lookups by id, order, several orders or
 * microbiology item; deletes by order, microbiology item or several ids; create from template; and
 * an import status update. Each method copies its arguments and the current
 * Framework.AuthenticationToken into a matching request object and passes it to the framework's
 * REST helper with RemoteImplementationType.Service, the literal 1 and RemoteControllerName.
 * Awaitable and blocking methods form pairs that send identical requests, so the pairs must be
 * edited together. No argument is checked and no exception is caught here.
 */
using fenlaNex.Core.Service.V1.OrderRequest;
using System.Threading.Tasks;
using fenlaNex.Core.Api;

namespace fenlaNex.Core.Rest
{
	public class RestOrderRequest : RestBase, IOrderRequest
	{
		/// <summary>
		/// Controller segment shared by every call in this class.
		/// </summary>
		private const string RemoteControllerName = "OrderRequest";

	    /// <inheritdoc />
	    public async Task<GetByIdResponse> GetByIdAsync(int id)
	    {
	        // The id is carried in OrderRequestId, the same field UpdateImportStatusByIdAsync
	        // uses, rather than a generic Id.
	        return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderRequestId = id
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(int orderId)
	    {
	        // Looks up by a single order id, and GetListByMultipleOrderIdAsync below covers
	        // several orders in one call.
	        return await Framework.CallRestFunctionAsync<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderId = orderId
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetListByMultipleOrderIdResponse> GetListByMultipleOrderIdAsync(int[] orderIds)
	    {
	        // The action string is "GetListByMultipleOrderId", with no plural s, and it must match
	        // the remote name exactly, so it cannot be derived from the method name. The array is
	        // forwarded as given, including null or empty.
	        return await Framework.CallRestFunctionAsync<GetListByMultipleOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleOrderId", new GetListByMultipleOrderIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderIds = orderIds
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetListByOrderMicrobiologyItemIdResponse> GetListByOrderMicrobiologyItemIdAsync(int orderMicrobiologyItemId)
	    {
	        // Selects order requests by their microbiology item id, which links this class to the
	        // OrderMicrobiologyItem operations.
	        return await Framework.CallRestFunctionAsync<GetListByOrderMicrobiologyItemIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderMicrobiologyItemId", new GetListByOrderMicrobiologyItemIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderMicrobiologyItemId = orderMicrobiologyItemId
	        });
	    }

	    /// <inheritdoc />
        public async Task<DeleteByOrderIdResponse> DeleteByOrderIdAsync(int orderId)
	    {
	        // Deletes by order id alone, so the set of removed order requests is decided remotely.
	        return await Framework.CallRestFunctionAsync<DeleteByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteByOrderId", new DeleteByOrderIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderId = orderId
	        });
	    }

	    /// <inheritdoc />
        public async Task<DeleteByOrderMicrobiologyItemIdResponse> DeleteByOrderMicrobiologyItemIdAsync(int orderMicrobiologyItemId)
	    {
	        // Sends a microbiology item id, so it removes the order requests tied to that item;
	        // DeleteByOrderMicrobiologyItemIdResponse reports the outcome.
	        return await Framework.CallRestFunctionAsync<DeleteByOrderMicrobiologyItemIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteByOrderMicrobiologyItemId", new DeleteByOrderMicrobiologyItemIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderMicrobiologyItemId = orderMicrobiologyItemId
	        });
	    }

	    /// <inheritdoc />
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.OrderRequestInfo orderRequest)
	    {
	        // The OrderRequestInfo type nested in GetByIdResponse is sent whole, so unset fields
	        // go out as defaults.
	        return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderRequest = orderRequest
	        });
	    }

	    /// <inheritdoc />
        public async Task<DeleteByMultipleIdResponse> DeleteByMultipleIdsAsync(int[] ids)
	    {
	        // The action string "DeleteByMultipleIds" is plural while the request and response
	        // types are singular, and each name must be kept as written. The ids array is sent
	        // unchecked, including null, empty or repeated values.
	        return await Framework.CallRestFunctionAsync<DeleteByMultipleIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteByMultipleIds", new DeleteByMultipleIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            Ids = ids
	        });
	    }

	    /// <inheritdoc />
        public async Task<UpdateImportStatusByIdResponse> UpdateImportStatusByIdAsync(int id)
	    {
	        // Only the id is sent, in the OrderRequestId field, so the new import status is not
	        // chosen by the caller and is decided remotely.
	        return await Framework.CallRestFunctionAsync<UpdateImportStatusByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateImportStatusById", new UpdateImportStatusByIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderRequestId = id
	        });
	    }


	    /// <summary>
		/// Do not create with new, but get from framework (_framework.CoreService)
		/// </summary>
		internal RestOrderRequest(RestCoreFramework framework) : base(framework)
		{ }

        /// <inheritdoc />
		public GetByIdResponse GetById(int id)
		{    
		    // Blocking form of GetByIdAsync that fills OrderRequestId.
		    return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderRequestId = id
			});
		}

        /// <inheritdoc />
		public GetListByOrderIdResponse GetListByOrderId(int orderId)
		{    
		    // Blocking form of GetListByOrderIdAsync.
		    return Framework.CallRestFunction<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderId = orderId
			});
		}

        /// <inheritdoc />
		public GetListByMultipleOrderIdResponse GetListByMultipleOrderId(int[] orderIds)
		{    
		    // Blocking form of GetListByMultipleOrderIdAsync, sending the same singular action
		    // name.
		    return Framework.CallRestFunction<GetListByMultipleOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleOrderId", new GetListByMultipleOrderIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderIds = orderIds
			});
		}

        /// <inheritdoc />
		public GetListByOrderMicrobiologyItemIdResponse GetListByOrderMicrobiologyItemId(int orderMicrobiologyItemId)
		{    
		    // Blocking form of GetListByOrderMicrobiologyItemIdAsync.
		    return Framework.CallRestFunction<GetListByOrderMicrobiologyItemIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderMicrobiologyItemId", new GetListByOrderMicrobiologyItemIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderMicrobiologyItemId = orderMicrobiologyItemId
			});
		}

        /// <inheritdoc />
		public DeleteByOrderIdResponse DeleteByOrderId(int orderId)
		{    
		    // Blocking form of DeleteByOrderIdAsync.
		    return Framework.CallRestFunction<DeleteByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteByOrderId", new DeleteByOrderIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderId = orderId
			});
		}

        /// <inheritdoc />
		public DeleteByOrderMicrobiologyItemIdResponse DeleteByOrderMicrobiologyItemId(int orderMicrobiologyItemId)
		{    
		    // Blocking form of DeleteByOrderMicrobiologyItemIdAsync.
		    return Framework.CallRestFunction<DeleteByOrderMicrobiologyItemIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteByOrderMicrobiologyItemId", new DeleteByOrderMicrobiologyItemIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderMicrobiologyItemId = orderMicrobiologyItemId
			});
		}

        /// <inheritdoc />
		public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.OrderRequestInfo orderRequest)
		{    
            // Blocking form of CreateByTemplateAsync, sending the order request unchanged.
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest
			{
                Token = Framework.AuthenticationToken,
				OrderRequest = orderRequest
			});
		}

        /// <inheritdoc />
		public DeleteByMultipleIdResponse DeleteByMultipleIds(int[] ids)
		{    
		    // Blocking form of DeleteByMultipleIdsAsync, with the same plural action string and
		    // unchecked array.
		    return Framework.CallRestFunction<DeleteByMultipleIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteByMultipleIds", new DeleteByMultipleIdRequest
			{
			    Token = Framework.AuthenticationToken,
                Ids = ids
			});
		}

        /// <inheritdoc />
		public UpdateImportStatusByIdResponse UpdateImportStatusById(int id)
		{    
		    // Blocking form of UpdateImportStatusByIdAsync, again sending only OrderRequestId.
		    return Framework.CallRestFunction<UpdateImportStatusByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateImportStatusById", new UpdateImportStatusByIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderRequestId = id
			});
		}
	}
}
