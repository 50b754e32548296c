namespace fenlaNex.Core.Service.V1.Microbiology
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service request for Order service V1 to get the request ids of one microbiology item.
	/// </summary>
	public class GetRequestsByIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the lookup runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// The id of the microbiology item to get.
		/// </summary>
		public int MicrobiologyItemId { get; set; }
	}
}
