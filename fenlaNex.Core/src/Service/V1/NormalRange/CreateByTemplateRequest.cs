namespace fenlaNex.Core.Service.V1.NormalRange
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// The service request to create a new NormalRange by template.
	/// </summary>
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		/// <summary>
		/// Session token checked by the service before the range is created.
		/// </summary>
		public string Token { get; set; }
		/// <summary>
		/// Template for the new range; its RequestId must name an existing request, otherwise the
		/// response reports RequestNotFound.
		/// </summary>
		public GetByIdResponse.NormalRangeInfo NormalRange { get; set; }
	}
}
