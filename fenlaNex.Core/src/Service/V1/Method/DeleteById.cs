/*
 * Deletes a method by its bare integer id, unlike the localization deletes that send the whole
 * record; status 1 reports an unknown method.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Method
{
	public class DeleteByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int Id { get; set; }
	}


	public class DeleteByIdResponse : IStatusCodeResponse<DeleteByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			MethodNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
	}
}
