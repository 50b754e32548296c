namespace fenlaNex.Core.Service.V1.NormalRange
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// Service request for Order service V1 to get a NormalRange by its Id.
	/// </summary>
	public class GetByIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the lookup runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Id of the normal range to fetch.
		/// </summary>
		public int Id { get; set; }
	}
}
