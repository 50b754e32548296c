/*
 * Lists data boxes for an integer user id; the response carries an array of the shared
 * DataBoxInformation record and defines only a Success status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBox
{
	public class GetListByUserIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int UserId { get; set; }
	}

	public class GetListByUserIdResponse : IStatusCodeResponse<GetListByUserIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public GetByIdResponse.DataBoxInformation[] Entries { get; set; }

		public enum StatusCode
		{
			Success = 0
		}
	}
}
