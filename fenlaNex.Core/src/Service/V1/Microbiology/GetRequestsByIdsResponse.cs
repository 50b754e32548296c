/*
 * Response-only contract that returns request ids as an ILookup, where each int key can yield
 * several int values; status 1 reports a missing microbiology item.
 */
using System.Linq;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Microbiology
{
	public class GetRequestsByIdsResponse : IStatusCodeResponse<GetRequestsByIdsResponse.StatusCode>
	{
		public enum StatusCode
		{
			Success = 0,
			MicrobiologyItemNotFound = 1
		}

		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		public ILookup<int, int> RequestIds { get; set; }
	}
}
