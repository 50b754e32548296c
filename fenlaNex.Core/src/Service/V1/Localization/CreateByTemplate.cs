/*
 * Creates a localization from a template: the request carries a full LocalizationInfo, and the
 * response returns the new id.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetByIdResponse.LocalizationInfo Localization { get; set; }
	}


	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
		public enum StatusCode
		{
			/// <summary>
			/// Success is the only value defined, so this enum has no way to report a failure.
			/// </summary>
			Success = 0
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public int NewLocalizationId { get; set; }
	}
}
