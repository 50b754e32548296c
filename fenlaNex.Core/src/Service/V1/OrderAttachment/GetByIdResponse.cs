namespace fenlaNex.Core.Service.V1.OrderAttachment
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// A service response to get information about a OrderAttachment.
	/// </summary>
	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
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
			/// The service could not perform the operation because the OrderAttachment was not found.
			/// </summary>
			OrderAttachmentNotFound = 1,
		}

		/// <summary>
		/// Gets or sets a enum value about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// The <see cref="GetByIdResponse.StatusDescription"/> field may have additional information about the status.
		/// </remarks>
		public StatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets a human readable description about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// To determine a result independent from culture, use the <see cref="GetByIdResponse.Status"/> field.
		/// </remarks>
		public string StatusDescription { get; set; }

		/// <summary>
		/// Holds the fetched attachment; read it only when Status is Success.
		/// </summary>
		public OrderAttachmentInfo OrderAttachment { get; set; }

		/// <summary>
		/// One attachment of an order, including its raw content.
		/// </summary>
		public class OrderAttachmentInfo
		{
			public int Id { get; set; }
			public int OrderId { get; set; }
			public string Name { get; set; }
			/// <summary>
			/// Raw file content, carried in full inside every response that includes the
			/// attachment.
			/// </summary>
			public byte[] Data { get; set; }
		}
	}
}
