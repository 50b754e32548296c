namespace fenlaNex.Core.Service.V1.Microbiology
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// A service response for Order service V1 to get information about a OrderRequest.
	/// </summary>
	public class GetRequestsByIdResponse : IStatusCodeResponse<GetRequestsByIdResponse.StatusCode>
	{
		/// <summary>
		/// A response status code.
		/// </summary>
		public enum StatusCode
		{
			/// <summary>
			/// The service successfully performed the operation.
			/// </summary>
			Success = 0,
			/// <summary>
			/// The service could not perform the operation because the MicrobiologyItem was not found.
			/// </summary>
			MicrobiologyItemNotFound = 1,
		}

		/// <summary>
		/// Gets or sets a enum value about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// The <see cref="GetRequestsByIdResponse.StatusDescription"/> field may have additional information about the status.
		/// </remarks>
		public StatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets a human readable description about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// To determine a result independent from culture, use the <see cref="GetRequestsByIdResponse.Status"/> field.
		/// </remarks>
		public string StatusDescription { get; set; }

		/// <summary>
		/// The ids of all requests that are related to the microbiology item.
		/// </summary>
		public int[] RequestIds { get; set; }
	}
}
