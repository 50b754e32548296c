/*
 * Looks up a laboratory by its string ident instead of its numeric id; the response reuses the
 * LaboratoryInfo shape from the get-by-id contract and reports a missing laboratory as status 1.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Laboratory
{
	public class GetByIdentRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public string Ident { get; set; }
	}


	public class GetByIdentResponse : IStatusCodeResponse<GetByIdentResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			LaboratoryNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public GetByIdResponse.LaboratoryInfo Laboratory { get; set; }
	}
}
