namespace fenlaNex.Core.Service.V1.OrderItem 
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// Service request for Order service V1 to get a list of OrderItems by LaboratoryOrderId.
	/// </summary>
	public class GetListByLaboratoryOrderIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the lookup runs.
		/// </summary>
		public string Token { get; set; }
		public int LaboratoryOrderId { get; set; }
    /// <summary>
    /// Defaults to false; set it to true to get materials from the reference lab order as well.
    /// </summary>
    public bool GetMaterialsFromReferenceLabOrder { get; set; } = false;
	}
}
