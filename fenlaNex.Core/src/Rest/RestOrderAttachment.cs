/*
 * Exposes the remote OrderAttachment operations by wrapping each argument in a request object
 * together with Framework.AuthenticationToken and passing it to the owning framework's REST call
 * helper. The token is read on every call, so a token replaced on the framework applies to the
 * next request without recreating this object. Each operation has an awaitable and a blocking form
 * that send identical requests, and nothing here catches or translates failures from the
 * framework.
 */
using fenlaNex.Core.Service.V1.OrderAttachment;
using System.Threading.Tasks;
using fenlaNex.Core.Api;

namespace fenlaNex.Core.Rest
{
	public class RestOrderAttachment : RestBase, IOrderAttachment
	{
		/// <summary>
		/// This is the controller segment for every call in this class, so changing it redirects
		/// all of them at once.
		/// </summary>
		private const string RemoteControllerName = "OrderAttachment";

	    /// <inheritdoc />
	    public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.OrderAttachmentInfo orderAttachment)
	    {
	        // The action string has to match the remote action name exactly, and the blocking
	        // CreateByTemplate below sends the same string, so rename both together.
	        return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderAttachment = orderAttachment
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetByIdResponse> GetByIdAsync(int id)
	    {
	        // The id travels in OrderAttachmentId rather than a generic Id field.
	        return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderAttachmentId = id
	        });
	    }

	    /// <inheritdoc />
        public async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(int orderId)
	    {
	        // The order id is forwarded without a local range check, so zero or negative values
	        // are left to the remote side.
	        return await Framework.CallRestFunctionAsync<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest
	        {
	            Token = Framework.AuthenticationToken,
	            OrderId = orderId
	        });
	    }


	    /// <summary>
		/// Do not create with new, but get from framework (_framework.CoreService)
		/// </summary>
		internal RestOrderAttachment(RestCoreFramework framework) : base(framework)
		{ }

        /// <inheritdoc />
		public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.OrderAttachmentInfo orderAttachment)
		{    
            // Blocking twin of CreateByTemplateAsync, and its request must stay field-for-field
            // identical to it.
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest
			{
                Token = Framework.AuthenticationToken,
				OrderAttachment = orderAttachment
			});
		}

        /// <inheritdoc />
		public GetByIdResponse GetById(int id)
		{    
		    // Uses the same OrderAttachmentId field as the async variant.
		    return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderAttachmentId = id
			});
		}

        /// <inheritdoc />
		public GetListByOrderIdResponse GetListByOrderId(int orderId)
		{    
		    // Blocking form of GetListByOrderIdAsync that sends the same request.
		    return Framework.CallRestFunction<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest
			{
			    Token = Framework.AuthenticationToken,
                OrderId = orderId
			});
		}
	}
}
