namespace fenlaNex.Core.Service.V1.OrderRequest 
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// Service request for Order service V1 to get a list of OrderRequests by OrderId.
	/// </summary>
	public class GetListByOrderIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the lookup runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Id of the order whose order requests are listed.
		/// </summary>
		public int OrderId { get; set; }
	}
}
