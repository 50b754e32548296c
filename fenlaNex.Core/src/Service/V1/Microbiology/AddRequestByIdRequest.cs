namespace fenlaNex.Core.Service.V1.Microbiology
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service request for Order service V1 to add a new micro biology request by id.
	/// </summary>
	public class AddRequestByIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the link is added.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Links the request given by RequestId to the microbiology item given by this id.
		/// </summary>
		public int MicrobiologyItemId { get; set; }
		public int RequestId { get; set; }
	}
}
