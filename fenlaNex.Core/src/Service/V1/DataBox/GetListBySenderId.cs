/*
 * Lists data boxes filtered by an integer sender id and returns the same DataBoxInformation
 * records as GetById in an array; Success is the only defined status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBox
{
	public class GetListBySenderIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int SenderId { get; set; }
	}

	public class GetListBySenderIdResponse : IStatusCodeResponse<GetListBySenderIdResponse.StatusCode>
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
