namespace fenlaNex.Core.Service.V1.OrderMicrobiologyItem 
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// Service request for Order service V1 to get a list of OrderMicrobiologyItems by LaboratoryOrderId.
	/// </summary>
	public class GetListByLaboratoryOrderIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the lookup runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Id of the laboratory order whose microbiology items are listed.
		/// </summary>
		public int LaboratoryOrderId { get; set; }
	}
}
