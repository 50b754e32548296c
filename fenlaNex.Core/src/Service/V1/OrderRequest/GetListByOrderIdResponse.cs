namespace fenlaNex.Core.Service.V1.OrderRequest 
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// A service response for Order service V1 to get information about a OrderRequest.
	/// </summary>
	public class GetListByOrderIdResponse : IStatusCodeResponse<GetListByOrderIdResponse.StatusCode>
	{
		/// <summary>
		/// A response status code.
		/// </summary>
		public enum StatusCode
		{
			/// <summary>
			/// The service successfully performed the operation.
			/// </summary>
			Success = 0
		}

		/// <summary>
		/// Gets or sets a enum value about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// The <see cref="GetListByOrderIdResponse.StatusDescription"/> field may have additional information about the status.
		/// </remarks>
		public StatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets a human readable description about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// To determine a result independent from culture, use the <see cref="GetListByOrderIdResponse.Status"/> field.
		/// </remarks>
		public string StatusDescription { get; set; }

		/// <summary>
		/// Array of items with OrderRequest information.
		/// </summary>
		public GetByIdResponse.OrderRequestInfo[] Entries { get; set; }
	}
}
