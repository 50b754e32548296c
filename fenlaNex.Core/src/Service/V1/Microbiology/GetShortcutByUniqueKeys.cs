/*
 * Looks up a microbiology item by the combination of laboratory, localization and material ids and
 * returns an ItemInfo; only Success is defined, so there is no not-found status.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Microbiology
{
	public class GetShortcutByUniqueKeysRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int LaboratoryId { get; set; }
		public int LocalizationId { get; set; }
		public int MaterialId { get; set; }
	}


	public class GetShortcutByUniqueKeysResponse : IStatusCodeResponse<GetShortcutByUniqueKeysResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public GetItemByIdResponse.ItemInfo Item { get; set; }
	}
}
