/*
 * Lists doctors for an integer client id, sent with a token string; the response returns
 * DoctorInfo records in an array and defines Success as its only status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Common.Client;

namespace fenlaNex.Core.Service.V1.Doctor
{
	public class GetListByClientIdRequest
	{
		public string Token { get; set; }

		public int ClientId { get; set; }
	}

	public class GetListByClientIdResponse : IStatusCodeResponse<GetListByClientIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public GetByIdResponse.DoctorInfo[] Entries { get; set; }

		public enum StatusCode
		{
			Success = 0
		}
	}
}
