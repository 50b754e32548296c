/*
 * Extension methods that expose RestOrderMicrobiologyItem's operations through
 * IOrderMicrobiologyItem. They create an item from a template, read one by id, list items by
 * laboratory order id or by order id, and delete by order id or by id. Each casts the receiver and
 * awaits the same-named method, so only RestOrderMicrobiologyItem instances work. A failed cast
 * shows up as an exception when the task is awaited.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.OrderMicrobiologyItem;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestOrderMicrobiologyItemExtensions
    {
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IOrderMicrobiologyItem _orderMicrobiologyItem, GetByIdResponse.OrderMicrobiologyItemInfo orderMicrobiologyItem)
        {
            return await ((RestOrderMicrobiologyItem) _orderMicrobiologyItem).CreateByTemplateAsync(orderMicrobiologyItem);
        }

        /// <summary>
        /// Takes an order id, whereas DeleteByIdAsync below takes the item's own id; both are plain
        /// ints, so swapping them still compiles.
        /// </summary>
        public static async Task<DeleteByOrderIdResponse> DeleteByOrderIdAsync(this IOrderMicrobiologyItem orderMicrobiologyItem, int orderId)
        {
            return await ((RestOrderMicrobiologyItem) orderMicrobiologyItem).DeleteByOrderIdAsync(orderId);
        }

        public static async Task<GetByIdResponse> GetByIdAsync(this IOrderMicrobiologyItem orderMicrobiologyItem, int id)
        {
            return await ((RestOrderMicrobiologyItem) orderMicrobiologyItem).GetByIdAsync(id);
        }

        /// <summary>
        /// laboratoryOrderId here and orderId in GetListByOrderIdAsync are separate keys sent to
        /// separate methods of RestOrderMicrobiologyItem.
        /// </summary>
        public static async Task<GetListByLaboratoryOrderIdResponse> GetListByLaboratoryOrderIdAsync(this IOrderMicrobiologyItem orderMicrobiologyItem, int laboratoryOrderId)
        {
            return await ((RestOrderMicrobiologyItem) orderMicrobiologyItem).GetListByLaboratoryOrderIdAsync(laboratoryOrderId);
        }

        public static async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(this IOrderMicrobiologyItem orderMicrobiologyItem, int orderId)
        {
            return await ((RestOrderMicrobiologyItem) orderMicrobiologyItem).GetListByOrderIdAsync(orderId);
        }

        public static async Task<DeleteByIdResponse> DeleteByIdAsync(this IOrderMicrobiologyItem orderMicrobiologyItem, int id)
        {
            return await ((RestOrderMicrobiologyItem) orderMicrobiologyItem).DeleteByIdAsync(id);
        }
    }
}
