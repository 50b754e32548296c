/*
 * Lists the localizations under one laboratory as a LocalizationInfo array, with status 1
 * reporting that the laboratory was not found.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class GetListByLaboratoryIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int LaboratoryId { get; set; }
	}


	public class GetListByLaboratoryIdResponse : IStatusCodeResponse<GetListByLaboratoryIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			LaboratoryNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public GetByIdResponse.LocalizationInfo[] Entries { get; set; }
	}
}
