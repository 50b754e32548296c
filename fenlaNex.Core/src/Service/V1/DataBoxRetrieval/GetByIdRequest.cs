/*
 * Request that asks for one data box retrieval by its integer id, sent with a token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Common.DataBox;

namespace fenlaNex.Core.Service.V1.DataBoxRetrieval
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int DataBoxRetrievalId { get; set; }
	}
}
