namespace fenlaNex.Core.Service.V1.OrderRequest 
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// Service request for Order service V1 to update OrderRequest by id.
	/// </summary>
	public class UpdateImportStatusByIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the update runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Id of the order request to update; an unknown id yields OrderRequestNotFound in the
		/// response.
		/// </summary>
		public int OrderRequestId { get; set; }
	}
}
