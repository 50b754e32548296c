/*
 * Looks up one localization by id and also defines LocalizationInfo, the shape that the create,
 * delete, update, ident and list localization contracts reuse.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Localization
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int LocalizationId { get; set; }
	}


	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			LocalizationNotFound = 1
		}


		/// <summary>
		/// LaboratoryId links each localization to its laboratory, and Ident is the value the
		/// GetByIdent lookup matches together with that laboratory id.
		/// </summary>
		public class LocalizationInfo
		{
			public int Id { get; set; }
			public int LaboratoryId { get; set; }
			public string Ident { get; set; }
			public string Name { get; set; }
			public bool IsCommentMandatory { get; set; }
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public LocalizationInfo Localization { get; set; }
	}
}
