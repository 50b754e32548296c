/*
 * Lists form blocks for one integer request id as an array of FormBlockInfo records; the response
 * has the same shape as the other form block list responses.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.FormBlock
{
	public class GetListByRequestIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int RequestId { get; set; }
	}

	public class GetListByRequestIdResponse : IStatusCodeResponse<GetListByRequestIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public GetByIdResponse.FormBlockInfo[] Entries { get; set; }

		public enum StatusCode
		{
			Success = 0
		}
	}
}
