namespace fenlaNex.Core.Service.V1.OrderMicrobiologyItem 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service request for Order service V1 to get a list of OrderMicrobiologyItems by orderId.
	/// </summary>
	public class GetListByOrderIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the lookup runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Id of the order whose microbiology items are listed.
		/// </summary>
		public int OrderId { get; set; }
	}
}
