/*
 * Looks up one localization position by id and also defines PositionInfo, the position shape
 * reused by the create, update, delete and list position contracts.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class GetPositionByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int LocalizationPositionId { get; set; }
	}


	public class GetPositionByIdResponse : IStatusCodeResponse<GetPositionByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			PositionNotFound = 1
		}

		/// <summary>
		/// LocalizationId is the link to the parent localization; IsCommentMandatory has a
		/// counterpart of the same name on LocalizationInfo.
		/// </summary>
		public class PositionInfo
		{
			public int Id { get; set; }
			public int LocalizationId { get; set; }
			public string Name { get; set; }
			public bool IsCommentMandatory { get; set; }
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public PositionInfo Position { get; set; }
	}
}
