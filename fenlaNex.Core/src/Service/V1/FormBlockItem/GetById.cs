/*
 * Fetches one form block item by integer id and defines FormBlockItemInfo, the record that the
 * create and list messages in this namespace reuse.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.FormBlockItem
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int FormBlockItemId { get; set; }
	}
	
	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public FormBlockItemInfo FormBlockItem { get; set; }

		public class FormBlockItemInfo
		{
			public int Id { get; set; }

			public int FormBlockId { get; set; }

			/// <summary>
			/// RequestId and RequestProfileId are both nullable, and this type does not force
			/// either one to be set.
			/// </summary>
			public int? RequestId { get; set; }
			
			public int? RequestProfileId { get; set; }

			public int Order { get; set; }

			public string MarkerPosition { get; set; }

			public string PrintName { get; set; }

			/// <summary>
			/// Nullable id; PrintName is a separate plain string.
			/// </summary>
			public int? LocalizedPrintNameId { get; set; }
		}

		public enum StatusCode
		{
			Success = 0,

			FormBlockItemNotFound = 1
		}
	}
}
