/*
 * Request and response for removing a data box; the request carries a whole DataBoxInformation
 * record rather than a bare id, and the response reports Success or DataBoxNotFound.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBox
{
	public class DeleteByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public GetByIdResponse.DataBoxInformation DataBox { get; set; }
	}

	public class DeleteByIdResponse : IStatusCodeResponse<DeleteByIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public enum StatusCode
		{
			Success = 0,

			DataBoxNotFound = 1
		}
	}
}
