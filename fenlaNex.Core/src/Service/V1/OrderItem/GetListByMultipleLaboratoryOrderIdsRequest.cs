namespace fenlaNex.Core.Service.V1.OrderItem 
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// Service request for Order service V1 to get a list of OrderItems by LaboratoryOrderIds.
	/// </summary>
	public class GetListByMultipleLaboratoryOrderIdsRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the lookup runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Ids of the laboratory orders to look up; the response groups the items by laboratory
		/// order id in a lookup.
		/// </summary>
		public int[] LaboratoryOrderIds { get; set; }
	}
}
