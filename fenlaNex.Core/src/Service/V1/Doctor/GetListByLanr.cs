/*
 * Lists doctors for a given Lanr string; unlike the sibling lists, Entries is an IEnumerable, so
 * callers may receive any sequence type rather than an array.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.Doctor
{
	public class GetListByLanrRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public string Lanr { get; set; }
	}

	public class GetListByLanrResponse : IStatusCodeResponse<GetListByLanrResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public IEnumerable<GetByIdResponse.DoctorInfo> Entries { get; set; }

		public enum StatusCode
		{
			Success = 0
		}
	}
}
