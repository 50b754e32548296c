/*
 * Fetches one doctor by integer id and defines DoctorInfo, the record that the Doctor list, create
 * and update messages reuse; a miss is reported as DoctorNotFound.
 */
using System;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.Doctor
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int DoctorId { get; set; }
	}
	
	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public DoctorInfo Doctor { get; set; }

		public class DoctorInfo
		{
			public string Firstname { get; set; }
			public int Id { get; set; }
			public string Lanr { get; set; }
			public string Lastname { get; set; }
			public string Title { get; set; }
			public bool HasNhiApproval { get; set; }
			public bool IsHzVParticipant { get; set; }

			/// <summary>
			/// Read-only: builds Lastname, Title Firstname and trims spaces and commas at both ends
			/// only, so with Title empty, Firstname A and Lastname B it yields B,  A, and all-empty
			/// or null parts yield an empty string.
			/// </summary>
			public string Fullname
			{
				get
				{
					return string.Format("{2}, {0} {1}", Title, Firstname, Lastname).Trim(' ', ',');
				}
			}

			public bool UsesOrderEntry { get; set; }
		}

		public enum StatusCode
		{
			Success = 0,

			DoctorNotFound = 1
		}
	}
}
