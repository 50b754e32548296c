/*
 * Changes a doctor from a full DoctorInfo record; the response can report Success, DoctorNotFound
 * or LanrAlreadyExists, with enum values fixed explicitly at 0, 1 and 2.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.Doctor
{
	public class UpdateRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public GetByIdResponse.DoctorInfo DoctorInfo { get; set; }
	}

	public class UpdateResponse : IStatusCodeResponse<UpdateResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public enum StatusCode
		{
			Success = 0,

			DoctorNotFound = 1,

			LanrAlreadyExists = 2,
		}
	}
}
