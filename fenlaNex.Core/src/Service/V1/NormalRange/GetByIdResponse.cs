namespace fenlaNex.Core.Service.V1.NormalRange
{
	using global::System;
	using fenlaNex.Core.Common;
	using fenlaNex.Core.Service.V1.Common;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// A service response for Order service V1 to get information about a NormalRange.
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
			/// No normal range has the given id.
			/// </summary>
			NormalRangeNotFound = 1,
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
    /// Holds the fetched range; read it only when Status is Success.
    /// </summary>
    public NormalRangeInfo NormalRange { get; set; }

    /// <summary>
    /// A reference value range for one request, narrowed by gender and age bounds.
    /// </summary>
    public class NormalRangeInfo
    {
      public int NormalRangeId { get; set; }
      /// <summary>
      /// Null leaves gender unrestricted.
      /// </summary>
      public Api.V2.Common.Gender? Gender { get; set; }
      /// <summary>
      /// Each age bound is read in the unit given by its matching AgeType field; a null bound
      /// leaves that side open.
      /// </summary>
      public int? MinimumAge { get; set; }
      public Api.V2.Common.AgeType MinimumAgeType { get; set; }

      public int? MaximumAge { get; set; }
      public Api.V2.Common.AgeType MaximumAgeType { get; set; }

      /// <summary>
      /// Numeric bounds of the range; a null bound leaves that side open. ValueText is the text
      /// form of the reference value.
      /// </summary>
      public decimal? MinimumValue { get; set; }

      public decimal? MaximumValue { get; set; }

      public string Unit { get; set; }

      public string ValueText { get; set; }

      public DateTime CreatedOn { get; set; }

      public int RequestId { get; set; }
    }
	}
}
