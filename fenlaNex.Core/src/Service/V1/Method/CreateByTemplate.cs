/*
 * Creates a method from a MethodInfo template; each method refers to a request through RequestId,
 * so status 1 reports that this request was not found.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Method
{
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetByIdResponse.MethodInfo Method { get; set; }
	}


	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			RequestNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public int NewMethodId { get; set; }
	}
}
