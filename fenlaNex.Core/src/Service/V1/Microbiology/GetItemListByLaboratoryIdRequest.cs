namespace fenlaNex.Core.Service.V1.Microbiology
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// A service request for Order service V1 to get information about a item.
	/// </summary>
	public class GetItemListByLaboratoryIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the lookup runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Id of the laboratory whose items are listed, not of an item.
		/// </summary>
		public int Id { get; set; }
	}
}
