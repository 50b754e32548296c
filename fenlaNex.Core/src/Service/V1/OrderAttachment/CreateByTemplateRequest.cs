namespace fenlaNex.Core.Service.V1.OrderAttachment
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using global::fenlaNex.Core.Common;
	using global::fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// The service request to create a new OrderAttachment by template
	/// </summary>
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the attachment is created.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Template for the new attachment; the response reports OrderNotFound when its order does
		/// not exist.
		/// </summary>
		public GetByIdResponse.OrderAttachmentInfo OrderAttachment { get; set; }
	}
}
