/*
 * Looks up one material by id and also defines MaterialInfo and its UserDateInfo, the material
 * shape reused by the create, update, ident and list material contracts.
 */
using System;
using fenlaNex.Core.Common.Laboratory;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Material
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int MaterialId { get; set; }
	}


	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			MaterialNotFound = 1
		}

		public class MaterialInfo
		{
			public int Id { get; set; }
			public int LaboratoryId { get; set; }

			public string Ident { get; set; }
			public string Name { get; set; }
			public string Specification { get; set; }
			public string Label { get; set; }

			public RequestSupport SubjectArea { get; set; }

			public DateTime CreatedOn { get; set; }
			/// <summary>
			/// ModifiedOn pairs a date with a user id, and the date can be null, while CreatedOn is
			/// a plain non-nullable DateTime.
			/// </summary>
			public UserDateInfo ModifiedOn { get; set; }
			public int TimeForAdditionalRequests { get; set; }
			public bool IsSplittable { get; set; }
			public bool PreanalyticalTreatmentPossible { get; set; }
			/// <summary>
			/// Nullable, so a material may have no localized name id at all.
			/// </summary>
			public int? LocalizedStringNameId { get; set; }
		}

		/// <summary>
		/// Unlike the UserDateInfo in GetListByMultipleRequestIdsResponse, Date here is nullable.
		/// </summary>
		public class UserDateInfo
		{
			public DateTime? Date { get; set; }
			public int UserId { get; set; }
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public MaterialInfo Material { get; set; }
	}
}
