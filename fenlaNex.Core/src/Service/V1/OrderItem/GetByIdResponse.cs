namespace fenlaNex.Core.Service.V1.OrderItem 
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using System.ComponentModel.DataAnnotations;

	/// <summary>
	/// A service response for Order service V1 to get information about a OrderItem.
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
			/// The service could not perform the operation because the OrderItem was not found.
			/// </summary>
			OrderItemNotFound = 1,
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
		/// The OrderItem.
		/// </summary>
		public OrderItemInfo OrderItem { get; set; }

		/// <summary>
		/// Data of one order item, used for reads, updates and as a creation template.
		/// </summary>
		public class OrderItemInfo
		{
			public int Id { get; set; }
			public string Name { get; set; }
			public string Ident { get; set; }
			public global::fenlaNex.Core.Common.OrderItem.OrderItemType Type { get; set; }
			/// <summary>
			/// Validation through DataAnnotations rejects labels longer than 5 characters.
			/// </summary>
			[MaxLength(5)]
			public string Label { get; set; }
			/// <summary>
			/// Null when no volume is recorded; VolumeUsed follows the same rule.
			/// </summary>
			public decimal? Volume { get; set; }
			public decimal? VolumeUsed { get; set; }
			public int? PrintedDocumentId { get; set; }
			public int? LaboratoryOrderId { get; set; }
			public int? DocumentId { get; set; }
			public DateTime? AdditionalRequestsUntil { get; set; }
			public DateTime? SampleScannedDate { get; set; }
			public int? MaterialId { get; set; }
			public bool MaterialIsSplittable { get; set; }
			public int? ServiceLocationId { get; set; }
			public DateTime? PrintDate { get; set; }
			public DateTime? FirstPrintDate { get; set; }
			public bool Preanalytic { get; set; }
      public string ContainerName { get; set; }
      public string MaterialMedicalInformations { get; set; }
      public DateTime? SubsequentRequest { get; set; }
			/// <summary>
			/// MaterialCurrentCount is read together with MaterialTotalCount.
			/// </summary>
			public int MaterialCurrentCount { get; set; }
			public int MaterialTotalCount { get; set; }

		}
	}
}
