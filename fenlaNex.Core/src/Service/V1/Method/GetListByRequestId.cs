/*
 * Lists the methods tied to one request id as a MethodInfo array; only Success is defined, so an
 * unknown request has no status of its own.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Method
{
	public class GetListByRequestIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int RequestId { get; set; }
	}


	public class GetListByRequestIdResponse : IStatusCodeResponse<GetListByRequestIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public GetByIdResponse.MethodInfo[] Entries { get; set; }
	}
}
