/*
 * Request and response for changing a data box; the request carries a full DataBoxInformation
 * record, and the response reports Success or DataBoxNotFound.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Common.DataBox;

namespace fenlaNex.Core.Service.V1.DataBox
{
	public class UpdateRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public GetByIdResponse.DataBoxInformation DataBox { get; set; }
	}

	public class UpdateResponse : IStatusCodeResponse<UpdateResponse.StatusCode>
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
