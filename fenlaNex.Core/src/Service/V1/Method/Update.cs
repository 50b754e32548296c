/*
 * Updates a method from a full MethodInfo; the response carries no data, reporting only Success or
 * MethodNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Method
{
	public class UpdateRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetByIdResponse.MethodInfo Method { get; set; }
	}


	public class UpdateResponse : IStatusCodeResponse<UpdateResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			MethodNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
	}
}
