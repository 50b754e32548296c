/*
 * Batch lookup of materials for several request ids at once; the response returns a dictionary
 * from an int key to Entry arrays, and each entry also carries its own RequestId.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Core.Common.Laboratory;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Material
{
	public class GetListByMultipleRequestIdsRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int[] RequestIds { get; set; }
	}

	public class GetListByMultipleRequestIdsResponse : IStatusCodeResponse<GetListByMultipleRequestIdsResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0
		}

		/// <summary>
		/// Entry differs from MaterialInfo: it names the id MaterialId, adds quantity, unit,
		/// medical and transport text and RequestId, and drops the splitting, timing and
		/// localized-name fields.
		/// </summary>
		public class Entry
		{
			public int MaterialId { get; set; }
			public int LaboratoryId { get; set; }

			public string Ident { get; set; }
			public string Name { get; set; }
			public string Specification { get; set; }

			public RequestSupport SubjectArea { get; set; }
			public string Label { get; set; }

			/// <summary>
			/// Nullable, so an entry may carry no quantity; Unit is a separate free string.
			/// </summary>
			public decimal? RequiredQuantity { get; set; }
			public string Unit { get; set; }

			public string MedicalInformation { get; set; }
			public string TransportInformation { get; set; }

			public DateTime CreatedOn { get; set; }
			public UserDateInfo ModifiedOn { get; set; }
			public int RequestId { get; set; }
		}

		/// <summary>
		/// Date is non-nullable here, unlike the UserDateInfo nested in the material
		/// GetByIdResponse.
		/// </summary>
		public class UserDateInfo
		{
			public DateTime Date { get; set; }
			public int UserId { get; set; }
		}


		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public Dictionary<int, Entry[]> Entries { get; set; }
	}
}
