/*
 * Request data pairing a token with a microbiology item, using the same ItemInfo shape that
 * GetItemByIdResponse returns.
 */
namespace fenlaNex.Core.Service.V1.Microbiology
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	public class CreateItemByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		/// <summary>
		/// Because the type matches GetItemByIdResponse.Item, a fetched item can be passed straight
		/// in here as the template.
		/// </summary>
		public GetItemByIdResponse.ItemInfo Item { get; set; }
	}
}
