/*
 * Looks up a material by ident within one laboratory; besides not-found cases for the material (1)
 * and the laboratory (2), status 3 reports that the ident matched more than one material.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Material
{
	public class GetByIdentRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int LaboratoryId { get; set; }
		public string MaterialIdent { get; set; }
	}


	public class GetByIdentResponse : IStatusCodeResponse<GetByIdentResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			MaterialNotFound = 1,
			LaboratoryNotFound = 2,
			MoreThanOneMaterialFound = 3
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public GetByIdResponse.MaterialInfo Material { get; set; }
	}
}
