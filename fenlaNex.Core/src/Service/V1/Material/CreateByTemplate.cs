/*
 * Creates a material from a MaterialInfo template; the response returns NewMaterialId and can
 * reject an unknown laboratory (1) or an ident that already exists (2).
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Material
{
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetByIdResponse.MaterialInfo Material { get; set; }
	}


	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			InvalidLaboratory = 1,
			MaterialIdentAlreadyExists = 2
		}

		public int NewMaterialId { get; set; }
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
	}
}
