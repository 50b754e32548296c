namespace fenlaNex.Core.Service.V1.OrderMicrobiologyItem 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service request for Order service V1 to delete a OrderMicrobiologyItem by id.
	/// </summary>
	public class DeleteByIdRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the delete runs.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Id of the order microbiology item to delete.
		/// </summary>
		public int Id { get; set; }
	}
}
