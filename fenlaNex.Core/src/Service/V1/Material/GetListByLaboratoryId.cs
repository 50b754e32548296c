/*
 * Lists a laboratory's materials as a MaterialInfo array; only Success is defined, so unlike the
 * localization list there is no LaboratoryNotFound status.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Material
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
			Success = 0
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public GetByIdResponse.MaterialInfo[] Entries { get; set; }
	}
}
