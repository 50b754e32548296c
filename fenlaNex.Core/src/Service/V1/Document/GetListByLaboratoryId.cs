/*
 * Lists the documents of one laboratory by integer id; entries are full DocumentInfo records, each
 * with its own FileContent bytes, and Success is the only status.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Document
{
	public class GetListByLaboratoryIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int LaboratoryId { get; set; }
	}

	public class GetListByLaboratoryIdResponse : IStatusCodeResponse<GetListByLaboratoryIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public GetByIdResponse.DocumentInfo[] Entries { get; set; }

		public enum StatusCode
		{
			Success = 0
		}
	}
}
