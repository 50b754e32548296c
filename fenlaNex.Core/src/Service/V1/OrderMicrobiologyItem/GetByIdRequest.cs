namespace fenlaNex.Core.Service.V1.OrderMicrobiologyItem 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service request for Order service V1 to get a OrderMicrobiologyItem by its Id.
	/// </summary>
	public class GetByIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the lookup runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Id of the order microbiology item to fetch.
		/// </summary>
		public int OrderMicrobiologyItemId { get; set; }
	}
}
