/*
 * Fetches one exclusion number record by integer id and defines ExclusionNumberInfo, which
 * GetByNumber and GetList reuse; a miss is reported as ExclusionNumberNotFound.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.ExclusionNumber
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int ExclusionNumberId { get; set; }
	}
	
	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public ExclusionNumberInfo ExclusionNumber { get; set; }

		public class ExclusionNumberInfo
		{
			public int Id { get; set; }
			/// <summary>
			/// The number itself is a string, so leading zeros or letters survive; Id is the
			/// separate integer key.
			/// </summary>
			public string ExclusionNumber { get; set; }
			public string Indication { get; set; }
		}

		public enum StatusCode
		{
			Success = 0,

			ExclusionNumberNotFound = 1,
		}
	}
}
