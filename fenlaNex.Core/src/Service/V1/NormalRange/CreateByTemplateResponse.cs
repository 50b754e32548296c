namespace fenlaNex.Core.Service.V1.NormalRange
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// The service response to create a new NormalRange by template.
	/// </summary>
	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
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
			/// The service could not perform the operation because the Request was not found.
			/// </summary>
			RequestNotFound = 1,
		}

		/// <summary>
		/// Gets or sets a enum value about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// The <see cref="CreateByTemplateResponse.StatusDescription"/> field may have additional information about the status.
		/// </remarks>
		public StatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets a human readable description about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// To determine a result independent from culture, use the <see cref="CreateByTemplateResponse.Status"/> field.
		/// </remarks>
		public string StatusDescription { get; set; }

		/// <summary>
		/// The new NormalRangeId.
		/// </summary>
		public int NewNormalRangeId { get; set; }
	}
}
