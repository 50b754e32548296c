/*
 * Carries a Token and a whole order, in the same OrderInfo shape that the order GetByIdResponse
 * returns.
 */
using fenlaNex.Core.Service;
using fenlaNex.Core.Service.V1.Order;
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.Order
{
    public class CreateByTemplateRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.OrderInfo Order { get; set; }
    }
}
