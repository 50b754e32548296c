/*
 * Writes the process list of one data box using the same DataBoxProcessInformation entries that
 * GetProcessesByDataBoxId returns, so a read result has the right shape to be edited and sent
 * back; a missing box is reported as DataBoxNotFound.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Common.DataBox;

namespace fenlaNex.Core.Service.V1.DataBox
{
	public class SetProcessesByDataBoxIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int DataBoxId { get; set; }

		public GetProcessesByDataBoxIdResponse.DataBoxProcessInformation[] Processes { get; set; }
	}

	public class SetProcessesByDataBoxIdResponse : IStatusCodeResponse<SetProcessesByDataBoxIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		
		public enum StatusCode
		{
			Success = 0,

			DataBoxNotFound = 1,
		}
	}
}
