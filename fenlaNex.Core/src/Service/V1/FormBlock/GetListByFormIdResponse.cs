/*
 * Response holding an array of FormBlockInfo records from this namespace's GetByIdResponse, with
 * Success as the only defined status.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.FormBlock
{
	public class GetListByFormIdResponse : IStatusCodeResponse<GetListByFormIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public GetByIdResponse.FormBlockInfo[] Entries { get; set; }

		public enum StatusCode
		{
			Success = 0
		}
	}
}
