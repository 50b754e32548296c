/*
 * Extension methods that route the IOrderAttachment interface to RestOrderAttachment for creating
 * an attachment from a template and for reading by id or by order id. A receiver that is not a
 * RestOrderAttachment makes the awaited task fault with InvalidCastException.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.OrderAttachment;

namespace fenlaNex.Core.Rest
{
    public static class RestOrderAttachmentExtensions
    {
        /// <summary>
        /// The template object is handed over as given; what gets created from it is up to
        /// RestOrderAttachment.
        /// </summary>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IOrderAttachment _orderAttachment, GetByIdResponse.OrderAttachmentInfo orderAttachment)
        {
            return await ((RestOrderAttachment) _orderAttachment).CreateByTemplateAsync(orderAttachment);
        }

        public static async Task<GetByIdResponse> GetByIdAsync(this IOrderAttachment orderAttachment, int id)
        {
            return await ((RestOrderAttachment) orderAttachment).GetByIdAsync(id);
        }

        public static async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(this IOrderAttachment orderAttachment, int orderId)
        {
            return await ((RestOrderAttachment) orderAttachment).GetListByOrderIdAsync(orderId);
        }
    }
}
