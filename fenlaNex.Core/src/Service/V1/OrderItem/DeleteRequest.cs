namespace fenlaNex.Core.Service.V1.OrderItem 
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// Service request for Order service V1 to delete an order item by Id.
	/// </summary>
	public class DeleteRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the delete runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// An unknown id yields OrderItemNotFound in the response.
		/// </summary>
		public int Id { get; set; }
	}
}
