/*
 * Deletes a localization; the request sends the whole LocalizationInfo instead of a bare id, and
 * the response reports only Success or LocalizationNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class DeleteByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetByIdResponse.LocalizationInfo Localization { get; set; }
	}


	public class DeleteByIdResponse : IStatusCodeResponse<DeleteByIdResponse.StatusCode>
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
