/*
 * Deletes a localization position, sent as a full PositionInfo instead of an id; the response
 * carries no payload, only Success or PositionNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class DeletePositionByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetPositionByIdResponse.PositionInfo Position { get; set; }
	}


	public class DeletePositionByIdResponse : IStatusCodeResponse<DeletePositionByIdResponse.StatusCode>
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
