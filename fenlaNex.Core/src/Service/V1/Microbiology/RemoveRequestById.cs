/*
 * Removes one request from a microbiology item, so both the item id and the request id are sent;
 * the response reports only Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Microbiology
{
	public class RemoveRequestByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int MicrobiologyItemId { get; set; }
		public int RequestId { get; set; }
	}


	public class RemoveRequestByIdResponse : IStatusCodeResponse<RemoveRequestByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
	}
}
