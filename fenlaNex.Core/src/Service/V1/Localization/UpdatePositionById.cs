/*
 * Updates a localization position from a full PositionInfo; the response holds no data beyond
 * Success or PositionNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class UpdatePositionByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetPositionByIdResponse.PositionInfo Position { get; set; }
	}


	public class UpdatePositionByIdResponse : IStatusCodeResponse<UpdatePositionByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			PositionNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
	}
}
