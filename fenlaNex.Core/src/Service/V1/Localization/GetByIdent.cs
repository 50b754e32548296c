/*
 * Looks up a localization by ident within one laboratory; both LaboratoryId and Ident are sent,
 * and the response tells a missing localization (1) apart from a missing laboratory (2).
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class GetByIdentRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int LaboratoryId { get; set; }
		public string Ident { get; set; }
	}


	public class GetByIdentResponse : IStatusCodeResponse<GetByIdentResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			LocalizationNotFound = 1,
			LaboratoryNotFound = 2
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public GetByIdResponse.LocalizationInfo Localization { get; set; }
	}
}
