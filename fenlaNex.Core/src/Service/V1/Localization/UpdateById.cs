/*
 * Updates a localization from a full LocalizationInfo; the response carries no data, reporting
 * only Success or LocalizationNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class UpdateByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetByIdResponse.LocalizationInfo Localization { get; set; }
	}


	public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			LocalizationNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
	}
}
