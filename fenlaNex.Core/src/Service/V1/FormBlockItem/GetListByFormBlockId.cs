/*
 * Lists the items of one form block by integer id as FormBlockItemInfo records; Order is a field
 * on each item, and the array itself carries no sort rule.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.FormBlockItem
{
	public class GetListByFormBlockIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int FormBlockId { get; set; }
	}

	public class GetListByFormBlockIdResponse : IStatusCodeResponse<GetListByFormBlockIdResponse.StatusCode>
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
