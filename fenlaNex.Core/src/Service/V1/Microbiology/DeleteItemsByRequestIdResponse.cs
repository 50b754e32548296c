namespace fenlaNex.Core.Service.V1.Microbiology
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// Service response for deleting the microbiology items of a request.
	/// </summary>
	public class DeleteItemsByRequestIdResponse : IStatusCodeResponse<DeleteItemsByRequestIdResponse.StatusCode>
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
			/// The service could not perform the operation because the item was not found.
			/// </summary>
			ItemNotFound = 1,
		}

		/// <summary>
		/// Gets or sets a enum value about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// The <see cref="DeleteItemsByRequestIdResponse.StatusDescription"/> field may have additional information about the status.
		/// </remarks>
		public StatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets a human readable description about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// To determine a result independent from culture, use the <see cref="DeleteItemsByRequestIdResponse.Status"/> field.
		/// </remarks>
		public string StatusDescription { get; set; }
	}
}
