namespace fenlaNex.Core.Service.V1.OrderMicrobiologyItem 
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// The service request to create a new OrderMicrobiologyItem by template.
	/// </summary>
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the item is created.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Template for the new item; the new id comes back in the response, not in this object.
		/// </summary>
		public GetByIdResponse.OrderMicrobiologyItemInfo OrderMicrobiologyItem { get; set; }
	}
}
