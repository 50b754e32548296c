/*
 * A message tied to an order request by id, with a type, an identifier and text.
 */
namespace fenlaNex.Core.Common.OrderRequest
{
	public class OrderRequestMessageInfo
	{
		public OrderRequestMessageType Type { get; set; }

		public string Identifier { get; set; }

		public string Content { get; set; }

		public int OrderRequestId { get; set; }
	}
}
