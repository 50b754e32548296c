/*
 * Looks up an exclusion number by its string value rather than its id, returning the shared
 * ExclusionNumberInfo record or ExclusionNumberNotFound.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ExclusionNumber
{
	public class GetByNumberRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public string Number { get; set; }
	}

	public class GetByNumberResponse : IStatusCodeResponse<GetByNumberResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		/// <summary>
		/// The record type comes from this namespace's GetByIdResponse.
		/// </summary>
		public GetByIdResponse.ExclusionNumberInfo ExclusionNumber { get; set; }

		public enum StatusCode
		{
			Success = 0,

			ExclusionNumberNotFound = 1
		}
	}
}
