namespace fenlaNex.Core.Service.V1.Microbiology
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using global::fenlaNex.Core.Common;
	using global::fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// A service response for Order service V1 to add a new micro biology request by id.
	/// </summary>
	public class AddRequestByIdResponse : IStatusCodeResponse<AddRequestByIdResponse.StatusCode>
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
		/// The <see cref="AddRequestByIdResponse.StatusDescription"/> field may have additional information about the status.
		/// </remarks>
		public StatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets a human readable description about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// To determine a result independent from culture, use the <see cref="AddRequestByIdResponse.Status"/> field.
		/// </remarks>
		public string StatusDescription { get; set; }
	}
}
