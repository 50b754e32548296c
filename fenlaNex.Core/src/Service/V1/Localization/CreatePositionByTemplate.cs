/*
 * Creates a localization position from a PositionInfo template; the response gives NewPositionId
 * or LocalizationNotFound, since each position points at a localization through its
 * LocalizationId.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class CreatePositionByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetPositionByIdResponse.PositionInfo Position { get; set; }
	}


	public class CreatePositionByTemplateResponse : IStatusCodeResponse<CreatePositionByTemplateResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			LocalizationNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public int NewPositionId { get; set; }
	}
}
