namespace fenlaNex.Core.Service.V1.NormalRange 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// A service response for Order service V1 to delete a NormalRange by id.
	/// </summary>
	public class DeleteByIdResponse : IStatusCodeResponse<DeleteByIdResponse.StatusCode>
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
			/// The service could not perform the operation because the NormalRange was not found.
			/// </summary>
			NormalRangeNotFound = 1,
		}

		/// <summary>
		/// Gets or sets a enum value about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// The <see cref="DeleteByIdResponse.StatusDescription"/> field may have additional information about the status.
		/// </remarks>
		public StatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets a human readable description about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// To determine a result independent from culture, use the <see cref="DeleteByIdResponse.Status"/> field.
		/// </remarks>
		public string StatusDescription { get; set; }

	}
}
