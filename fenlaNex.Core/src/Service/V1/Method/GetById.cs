/*
 * Looks up one method by id and also defines MethodInfo, the method shape reused by the create,
 * update and list method contracts.
 */
using System;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Method
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int Id { get; set; }
	}


	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			MethodNotFound = 1
		}


		public class MethodInfo
		{
			public int Id { get; set; }
			public int RequestId { get; set; }
			public string Name { get; set; }
			public string Description { get; set; }
			public DateTime CreatedOn { get; set; }
			/// <summary>
			/// DeletedById and DeletedOn are nullable, so a method record can hold deletion details
			/// alongside its other fields or leave them empty.
			/// </summary>
			public int? DeletedById { get; set; }
			public DateTime? DeletedOn { get; set; }
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public MethodInfo Method { get; set; }
	}
}
