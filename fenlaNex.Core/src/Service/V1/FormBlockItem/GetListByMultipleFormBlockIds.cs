/*
 * Fetches items for several form blocks in one call from an int array; the single Entries array
 * mixes all blocks, and each item carries its own FormBlockId for grouping.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.FormBlockItem
{
	public class GetListByMultipleFormBlockIdsRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int[] FormBlockIds { get; set; }
	}

	public class GetListByMultipleFormBlockIdsResponse : IStatusCodeResponse<GetListByMultipleFormBlockIdsResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public GetByIdResponse.FormBlockItemInfo[] Entries { get; set; }

		public enum StatusCode
		{
			Success = 0
		}
	}
}
