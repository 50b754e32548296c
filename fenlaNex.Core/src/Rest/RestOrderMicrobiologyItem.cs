/*
 * Forwards OrderMicrobiologyItem operations to the remote service: create from template, delete by
 * item or by order, and lookups by id, laboratory order or order. Each method puts
 * Framework.AuthenticationToken, read at call time, and its arguments into a request object, then
 * calls the framework's REST helper with RemoteImplementationType.Service, the literal 1 and
 * RemoteControllerName. Every operation exists as an awaitable and a blocking method sending the
 * same request, and none of them validates input or handles exceptions locally.
 */
using fenlaNex.Core.Service.V1.OrderMicrobiologyItem;
using System.Threading.Tasks;
using fenlaNex.Core.Api;

namespace fenlaNex.Core.Rest
{
	public class RestOrderMicrobiologyItem : RestBase, IOrderMicrobiologyItem
	{
		/// <summary>
		/// Sent as the controller segment of every call below, so all actions here resolve under
		/// this one name.
		/// </summary>
		private const string RemoteControllerName = "OrderMicrobiologyItem";

	    /// <inheritdoc />
	    public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.OrderMicrobiologyItemInfo orderMicrobiologyItem)
	    {
	        // The item is sent as received in the OrderMicrobiologyItem field, so unset fields go
	        // out as their default values.
	        return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderMicrobiologyItem = orderMicrobiologyItem
	        });
	    }

	    /// <inheritdoc />
        public async Task<DeleteByIdResponse> DeleteByIdAsync(int id)
	    {
	        // The action name here is "DeleteById", while the OrderItem class uses "Delete", so
	        // action strings cannot be copied between classes.
	        return await Framework.CallRestFunctionAsync<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteById", new DeleteByIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            Id = id
	        });
	    }

	    /// <inheritdoc />
        public async Task<DeleteByOrderIdResponse> DeleteByOrderIdAsync(int orderId)
	    {
	        // Sends only the order id, so the remote side decides which items of that order are
	        // removed; nothing here lists or checks them first.
	        return await Framework.CallRestFunctionAsync<DeleteByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteByOrderId", new DeleteByOrderIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderId = orderId
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetByIdResponse> GetByIdAsync(int id)
	    {
	        // The id is placed in OrderMicrobiologyItemId, not Id, unlike DeleteByIdAsync.
	        return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderMicrobiologyItemId = id
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetListByLaboratoryOrderIdResponse> GetListByLaboratoryOrderIdAsync(int laboratoryOrderId)
	    {
	        // Unlike the OrderItem class, this request has no reference-lab flag and sends only
	        // the laboratory order id.
	        return await Framework.CallRestFunctionAsync<GetListByLaboratoryOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryOrderId", new GetListByLaboratoryOrderIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            LaboratoryOrderId = laboratoryOrderId
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(int orderId)
	    {
	        // Queries by order id, which is a different key from the laboratory order id used by
	        // the method above.
	        return await Framework.CallRestFunctionAsync<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderId = orderId
	        });
	    }


	    /// <summary>
		/// Do not create with new, but get from framework (_framework.CoreService)
		/// </summary>
		internal RestOrderMicrobiologyItem(RestCoreFramework framework) : base(framework)
		{ }

        /// <inheritdoc />
		public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.OrderMicrobiologyItemInfo orderMicrobiologyItem)
		{    
            // Blocking form of CreateByTemplateAsync, and its request fields must stay in step
            // with it.
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest
			{
                Token = Framework.AuthenticationToken,
				OrderMicrobiologyItem = orderMicrobiologyItem
			});
		}

        /// <inheritdoc />
		public DeleteByIdResponse DeleteById(int id)
		{    
		    // Blocking form of DeleteByIdAsync, sending Id to the "DeleteById" action.
		    return Framework.CallRestFunction<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteById", new DeleteByIdRequest
			{
			    Token = Framework.AuthenticationToken,
                Id = id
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
		public GetByIdResponse GetById(int id)
		{    
		    // Blocking form of GetByIdAsync that fills OrderMicrobiologyItemId.
		    return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderMicrobiologyItemId = id
			});
		}

        /// <inheritdoc />
		public GetListByLaboratoryOrderIdResponse GetListByLaboratoryOrderId(int laboratoryOrderId)
		{    
		    // Blocking form of GetListByLaboratoryOrderIdAsync.
		    return Framework.CallRestFunction<GetListByLaboratoryOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryOrderId", new GetListByLaboratoryOrderIdRequest
			{
			    Token = Framework.AuthenticationToken,
                LaboratoryOrderId = laboratoryOrderId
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
	}
}
