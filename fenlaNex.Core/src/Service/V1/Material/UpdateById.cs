/*
 * Updates a material from a full MaterialInfo; the response carries no data, reporting only
 * Success or MaterialNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Material
{
	public class UpdateByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetByIdResponse.MaterialInfo Material { get; set; }
	}


	public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			MaterialNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
	}
}
