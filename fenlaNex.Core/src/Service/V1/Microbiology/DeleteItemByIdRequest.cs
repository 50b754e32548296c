namespace fenlaNex.Core.Service.V1.Microbiology
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// Service request for Order service V1 to delete a item by id.
	/// </summary>
	public class DeleteItemByIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the delete runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// The whole item is passed, though only its id is named in the class summary.
		/// </summary>
		public GetItemByIdResponse.ItemInfo Item { get; set; }
	}
}
