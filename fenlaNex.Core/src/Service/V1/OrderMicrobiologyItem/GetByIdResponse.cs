namespace fenlaNex.Core.Service.V1.OrderMicrobiologyItem 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;

	/// <summary>
	/// A service response for Order service V1 to get information about a OrderMicrobiologyItem.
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
			/// The service could not perform the operation because the OrderMicrobiologyItem was not found.
			/// </summary>
			OrderNotFound = 1,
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
		/// Holds the fetched item; read it only when Status is Success.
		/// </summary>
		public OrderMicrobiologyItemInfo OrderMicrobiologyItem { get; set; }
    
		/// <summary>
		/// Data of one microbiology item of an order, also used as the template for creating items.
		/// </summary>
		public class OrderMicrobiologyItemInfo
		{
			public int FormId { get; set; }
			public string GroupIdentifier { get; set; }
			public int Id { get; set; }
			public string LocalizationComment { get; set; }  
      public int? LocalizationId { get; set; }
			public string LocalizationName { get; set; }
			public string LocalizationIdent { get; set; }
			public string MaterialComment { get; set; }
			public int? MaterialId { get; set; }
			public string MaterialIdent { get; set; }
			public string MaterialName { get; set; }
			/// <summary>
			/// Null when the time of material taking is not set.
			/// </summary>
			public DateTime? MaterialTaking { get; set; }
			public string OrderComment { get; set; }
			public int OrderId { get; set; }
			/// <summary>
			/// Null when the item is not tied to a laboratory order.
			/// </summary>
			public int? LaboratoryOrderId { get; set; }
			public string PositionComment { get; set; }   
			public int? PositionId { get; set; }
			public string PositionName { get; set; }
			public string RequestComment { get; set; }
			/// <summary>
			/// Ids of the requests linked to this item; may be lazily evaluated, so enumerate it
			/// once or copy it.
			/// </summary>
			public IEnumerable<int> RequestIds { get; set; }
			public string Shortcut { get; set; }
			public bool ShouldBeIgeled { get; set; }
		}

  }

  /// <summary>
  /// Builds display labels of the form "Localization [Position] (Material): Request, Request".
  /// </summary>
  public static class OrderMicrobiologyItemInfoExtension
  {
    /// <summary>
    /// Label built from request idents, falling back to print name, then name, for each request.
    /// </summary>
    public static string GetFormattedIdent(this GetByIdResponse.OrderMicrobiologyItemInfo mibiItem, OrderRequest.GetByIdResponse.OrderRequestInfo[] mibiItemRequests)
      => GetFormattedName(mibiItem, mibiItemRequests, y => y.RequestIdent ?? y.RequestPrintName ?? y.RequestName);

    /// <summary>
    /// Label built from request print names, falling back to name, then ident, for each request.
    /// </summary>
    public static string GetFormattedName(this GetByIdResponse.OrderMicrobiologyItemInfo mibiItem, OrderRequest.GetByIdResponse.OrderRequestInfo[] mibiItemRequests)
      => GetFormattedName(mibiItem, mibiItemRequests, y => y.RequestPrintName ?? y.RequestName ?? y.RequestIdent);

    /// <summary>
    /// The position part with its brackets is dropped when PositionName is null, empty or
    /// whitespace; null localization or material names become empty text. Example: localization
    /// "Throat", position "L", material "Swab", requests "A" and "B" give "Throat [L] (Swab): A,
    /// B". A null mibiItem or request array throws; an empty array leaves nothing after the colon.
    /// </summary>
    static string GetFormattedName(GetByIdResponse.OrderMicrobiologyItemInfo mibiItem, IEnumerable<OrderRequest.GetByIdResponse.OrderRequestInfo> mibiItemRequests, Func<OrderRequest.GetByIdResponse.OrderRequestInfo, string> expression)
      => mibiItem.LocalizationName + " " + (string.IsNullOrWhiteSpace(mibiItem.PositionName) ? string.Empty : "[" + mibiItem.PositionName + "] ") + "(" + mibiItem.MaterialName + "): " + string.Join(", ", mibiItemRequests.Select(expression));

  }
}
