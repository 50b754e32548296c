/*
 * Fetches form blocks for several forms in one call, taking an array of form ids and returning a
 * single FormBlockInfo array rather than one list per form.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.FormBlock
{
	public class GetListByMultipleFormIdsRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int[] FormIds { get; set; }
	}

	public class GetListByMultipleFormIdsResponse : IStatusCodeResponse<GetListByMultipleFormIdsResponse.StatusCode>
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
