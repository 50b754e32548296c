/*
 * Looks up a doctor's stamp for a given sender, addressed by both ids; the response holds the
 * stamp text and an optional image id, or reports DoctorStampNotFound.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.Doctor
{
	public class GetDoctorStampByDoctorIdAndSenderIdRequest: INeedTokenRequest
	{
		public string Token { get; set; }

		public int DoctorId { get; set; }
		public int SenderId { get; set; }
	}
	
	public class GetDoctorStampByDoctorIdAndSenderIdResponse : IStatusCodeResponse<GetDoctorStampByDoctorIdAndSenderIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public DoctorStamp Stamp { get; set; }

		public class DoctorStamp
		{
			public string Text { get; set; }
			/// <summary>
			/// Nullable, so a stamp may consist of text alone.
			/// </summary>
			public int? ImageId { get; set; }
		}

		public enum StatusCode
		{
			Success = 0,

			DoctorStampNotFound = 1
		}
	}
}
