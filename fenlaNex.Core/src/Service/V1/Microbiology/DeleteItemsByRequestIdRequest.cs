namespace fenlaNex.Core.Service.V1.Microbiology
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service request for Order service V1 to delete the items of a request by requestId.
	/// </summary>
	public class DeleteItemsByRequestIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the delete runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Every item of this request is deleted.
		/// </summary>
		public int RequestId { get; set; }
	}
}
