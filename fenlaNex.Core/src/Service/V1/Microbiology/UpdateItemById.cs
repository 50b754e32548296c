/*
 * Updates a microbiology item from a full ItemInfo; the response carries no data, only Success or
 * ItemNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Microbiology
{
	public class UpdateItemByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetItemByIdResponse.ItemInfo Item { get; set; }
	}


	public class UpdateItemByIdResponse : IStatusCodeResponse<UpdateItemByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			ItemNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
	}
}
