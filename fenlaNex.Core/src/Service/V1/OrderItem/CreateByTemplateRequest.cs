namespace fenlaNex.Core.Service.V1.OrderItem 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// The service request to create a new order item by template.
	/// </summary>
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the item is created.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Template for the new order item; the new id comes back in the response.
		/// </summary>
		public GetByIdResponse.OrderItemInfo OrderItem { get; set; }
	}
}
