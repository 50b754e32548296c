/*
 * Lists the positions belonging to one localization as a PositionInfo array.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class GetPositionsByLocalizationIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int LocalizationId { get; set; }
	}


	public class GetPositionsByLocalizationIdResponse : IStatusCodeResponse<GetPositionsByLocalizationIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			/// <summary>
			/// Only Success is defined, so an unknown localization id has no status of its own
			/// here.
			/// </summary>
			Success = 0
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public GetPositionByIdResponse.PositionInfo[] Entries { get; set; }
	}
}
