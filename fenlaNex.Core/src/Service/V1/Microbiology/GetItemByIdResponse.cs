namespace fenlaNex.Core.Service.V1.Microbiology 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// A service response for Order service V1 to get information about a Item.
	/// </summary>
	public class GetItemByIdResponse : IStatusCodeResponse<GetItemByIdResponse.StatusCode>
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
			/// No item has the given id.
			/// </summary>
			ItemNotFound = 1,
		}

		/// <summary>
		/// Gets or sets a enum value about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// The <see cref="GetItemByIdResponse.StatusDescription"/> field may have additional information about the status.
		/// </remarks>
		public StatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets a human readable description about the result of the service operation.
		/// </summary>
		/// <remarks>
		/// To determine a result independent from culture, use the <see cref="GetItemByIdResponse.Status"/> field.
		/// </remarks>
		public string StatusDescription { get; set; }

    /// <summary>
    /// Holds the fetched item; read it only when Status is Success.
    /// </summary>
    public ItemInfo Item { get; set; }

    /// <summary>
    /// A microbiology item of a laboratory, keyed by localization and material.
    /// </summary>
    public class ItemInfo
    {
      public int Id { get; set; }
      public int LaboratoryId { get; set; }
      public int LocalizationId { get; set; }
      public int MaterialId { get; set; }
      public string Shortcut { get; set; }
    }

	}
}
