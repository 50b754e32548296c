/*
 * Batch form of the position listing: several localization ids go in and one flat PositionInfo
 * array comes back, so each entry's LocalizationId tells which requested localization it belongs
 * to.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class GetPositionsByLocalizationIdsRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int[] LocalizationIds { get; set; }
	}


	public class GetPositionsByLocalizationIdsResponse : IStatusCodeResponse<GetPositionsByLocalizationIdsResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public GetPositionByIdResponse.PositionInfo[] Entries { get; set; }
	}
}
