/*
 * Token-only request listing exclusion numbers as ExclusionNumberInfo records; the response
 * defines Success as its only status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.ExclusionNumber
{
	public class GetListRequest : INeedTokenRequest
	{
		public string Token { get; set; }
	}
	
	public class GetListResponse : IStatusCodeResponse<GetListResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public GetByIdResponse.ExclusionNumberInfo[] Entries { get; set; }

		public enum StatusCode
		{
			Success = 0,
		}
	}
}
