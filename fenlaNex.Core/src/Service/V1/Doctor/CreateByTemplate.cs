/*
 * Creates a doctor from a DoctorInfo template; the response reports Success, DoctorAlreadyExists
 * or InvalidInformation.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Doctor
{
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public GetByIdResponse.DoctorInfo DoctorInfo { get; set; }
	}

	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
		/// <summary>
		/// Non-nullable, so it reads 0 whenever the producing code leaves it unset.
		/// </summary>
		public int NewDoctorId { get; set; }
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public enum StatusCode
		{
			Success = 0,

			DoctorAlreadyExists = 1,

			InvalidInformation = 2,
		}
	}
}
