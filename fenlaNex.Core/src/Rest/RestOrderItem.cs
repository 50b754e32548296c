/*
 * Forwards OrderItem operations (lookups by id and laboratory order, update, delete and create
 * from template) to the remote service by building a request with the framework's current
 * authentication token and calling the framework's REST helper. Every call uses
 * RemoteControllerName, RemoteImplementationType.Service and the literal 1, and differs only in
 * its action string and request type. Async and blocking methods come in pairs that send the same
 * request, so a change to one needs the same change in its twin. Arguments are forwarded
 * unchecked, and exceptions from the framework reach the caller unchanged.
 */
using fenlaNex.Core.Service.V1.OrderItem;
using System.Threading.Tasks;
using fenlaNex.Core.Api;

namespace fenlaNex.Core.Rest
{
	public class RestOrderItem : RestBase, IOrderItem
	{
		/// <summary>
		/// Every call in this class uses this as its controller segment.
		/// </summary>
		private const string RemoteControllerName = "OrderItem";

	    /// <inheritdoc />
	    public async Task<GetByIdResponse> GetByIdAsync(int id)
	    {
	      // The id goes into OrderItemId, not Id, and Delete below uses the opposite field name,
	      // so the two request types cannot be filled the same way.
	      return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderItemId = id
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetListByLaboratoryOrderIdResponse> GetListByLaboratoryOrderIdAsync(int laboratoryOrderId, bool getMaterialsFromReferenceLabOrder = false)
	    {
	        // getMaterialsFromReferenceLabOrder defaults to false, so callers that leave it out
	        // send false explicitly rather than leaving the field unset.
	        return await Framework.CallRestFunctionAsync<GetListByLaboratoryOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryOrderId", new GetListByLaboratoryOrderIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            LaboratoryOrderId = laboratoryOrderId,
	            GetMaterialsFromReferenceLabOrder = getMaterialsFromReferenceLabOrder
	        });
	    }

	    /// <inheritdoc />
        public async Task<UpdateResponse> UpdateAsync(GetByIdResponse.OrderItemInfo orderItem)
	    {
	        // The parameter is the OrderItemInfo type nested in GetByIdResponse, and the whole
	        // object is sent as received, so any field the caller leaves unset is sent as its
	        // default value.
	        return await Framework.CallRestFunctionAsync<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update", new UpdateRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderItem = orderItem
	        });
	    }

	    /// <inheritdoc />
        public async Task<DeleteResponse> DeleteAsync(int id)
	    {
	        // The id is sent in the Id field under the action name "Delete", not "DeleteById" as
	        // in the microbiology item class.
	        return await Framework.CallRestFunctionAsync<DeleteResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Delete", new DeleteRequest
	        {
	            Token = Framework.AuthenticationToken,
	            Id = id
	        });
	    }



	    /// <inheritdoc />
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.OrderItemInfo orderItem)
	    {
	        // Takes the same OrderItemInfo type as UpdateAsync but posts it to the
	        // CreateByTemplate action.
	        return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderItem = orderItem
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetListByMultipleLaboratoryOrderIdsResponse> GetListByMultipleLaboratoryOrderIdsAsync(int[] laboratoryOrderIds)
	    {
	        // The array is placed in the request as given, so a null or empty array is not stopped
	        // here and the outcome depends on the remote side.
	        return await Framework.CallRestFunctionAsync<GetListByMultipleLaboratoryOrderIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleLaboratoryOrderIds", new GetListByMultipleLaboratoryOrderIdsRequest
	        {
	            Token = Framework.AuthenticationToken,
	            LaboratoryOrderIds = laboratoryOrderIds
	        });
	    }



	    /// <summary>
		/// Do not create with new, but get from framework (_framework.CoreService)
		/// </summary>
		internal RestOrderItem(RestCoreFramework framework) : base(framework)
		{ }

        /// <inheritdoc />
		public GetByIdResponse GetById(int id)
		{    
		    // Blocking form of GetByIdAsync that fills the OrderItemId field.
		    return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderItemId = id
			});
		}

        /// <inheritdoc />
		public GetListByLaboratoryOrderIdResponse GetListByLaboratoryOrderId(int laboratoryOrderId, bool getMaterialsFromReferenceLabOrder = false)
		{    
		    // Has the same default of false for the reference-lab flag as the async variant, so
		    // both overloads behave alike when it is omitted.
		    return Framework.CallRestFunction<GetListByLaboratoryOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryOrderId", new GetListByLaboratoryOrderIdRequest
			{
			    Token = Framework.AuthenticationToken,
                LaboratoryOrderId = laboratoryOrderId,
                GetMaterialsFromReferenceLabOrder = getMaterialsFromReferenceLabOrder
			});
		}

        /// <inheritdoc />
		public UpdateResponse Update(GetByIdResponse.OrderItemInfo orderItem)
		{    
		    // Blocking form of UpdateAsync that sends the item unchanged.
		    return Framework.CallRestFunction<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update", new UpdateRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderItem = orderItem
			});
		}

        /// <inheritdoc />
		public DeleteResponse Delete(int id)
		{    
		    // Blocking form of DeleteAsync that sends the Id field to the "Delete" action.
		    return Framework.CallRestFunction<DeleteResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Delete", new DeleteRequest
		    {
                Token = Framework.AuthenticationToken,
                Id = id
			});
		}

        

        /// <inheritdoc />
		public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.OrderItemInfo orderItem)
		{    
            // Blocking form of CreateByTemplateAsync.
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest
			{
                Token = Framework.AuthenticationToken,
				OrderItem = orderItem
			});
		}

        /// <inheritdoc />
		public GetListByMultipleLaboratoryOrderIdsResponse GetListByMultipleLaboratoryOrderIds(int[] laboratoryOrderIds)
		{    
		    // Blocking form of GetListByMultipleLaboratoryOrderIdsAsync, and it also forwards a
		    // null or empty array as given.
		    return Framework.CallRestFunction<GetListByMultipleLaboratoryOrderIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleLaboratoryOrderIds", new GetListByMultipleLaboratoryOrderIdsRequest
			{
			    Token = Framework.AuthenticationToken,
                LaboratoryOrderIds = laboratoryOrderIds
			});
		}

    }
}
