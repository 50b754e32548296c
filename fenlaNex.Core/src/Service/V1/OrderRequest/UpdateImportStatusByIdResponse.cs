namespace fenlaNex.Core.Service.V1.OrderRequest 
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// A service response for Order service V1 to update OrderRequest by id.
	/// </summary>
	public class UpdateImportStatusByIdResponse : IStatusCodeResponse<UpdateImportStatusByIdResponse.StatusCode>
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
			/// The included order request was not found.
			/// </summary>
			OrderRequestNotFound = 1,
		}

		/// <summary>
		/// Gets or sets a enum value about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// The <see cref="UpdateImportStatusByIdResponse.StatusDescription"/> field may have additional information about the status.
		/// </remarks>
		public StatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets a human readable description about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// To determine a result independent from culture, use the <see cref="UpdateImportStatusByIdResponse.Status"/> field.
		/// </remarks>
		public string StatusDescription { get; set; }

		/// <summary>
		/// The order request information that was updated.
		/// </summary>
		public GetByIdResponse.OrderRequestInfo OrderRequest { get; set; }
	}
}
