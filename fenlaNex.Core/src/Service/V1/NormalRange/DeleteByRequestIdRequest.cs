namespace fenlaNex.Core.Service.V1.NormalRange 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service request for Order service V1 to delete all normal ranges of a request by requestId.
	/// </summary>
	public class DeleteByRequestIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the delete runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Every normal range of this request is deleted, not just one.
		/// </summary>
		public int RequestId { get; set; }
	}
}
