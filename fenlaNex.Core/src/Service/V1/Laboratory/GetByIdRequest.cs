/*
 * Request for one laboratory, pairing the token with the laboratory's integer id.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Laboratory
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public int LaboratoryId { get; set; }
	}
}
