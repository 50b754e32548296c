namespace fenlaNex.Core.Service.V1.OrderItem 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service request for Order service V1 to update an order item.
	/// </summary>
	public class UpdateRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the update runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Carries the updated order item data, looked up by its Id.
		/// </summary>
		public GetByIdResponse.OrderItemInfo OrderItem { get; set; }
	}
}
