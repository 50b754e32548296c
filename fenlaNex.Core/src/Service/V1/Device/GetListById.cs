/*
 * Looks up several devices at once from an array of integer ids and returns their DeviceInfo
 * records; the response defines only a Success status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Device
{
	public class GetListByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int[] DeviceIds { get; set; }
	}

	public class GetListByIdResponse : IStatusCodeResponse<GetListByIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public GetByIdResponse.DeviceInfo[] Entries { get; set; }

		public enum StatusCode
		{
			Success = 0
		}
	}
}
