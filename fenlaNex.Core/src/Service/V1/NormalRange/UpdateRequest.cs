namespace fenlaNex.Core.Service.V1.NormalRange 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service request for Order service V1 to update a NormalRange.
	/// </summary>
	public class UpdateRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the update runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Carries the updated range data, looked up by its NormalRangeId.
		/// </summary>
		public GetByIdResponse.NormalRangeInfo NormalRange { get; set; }
	}
}
