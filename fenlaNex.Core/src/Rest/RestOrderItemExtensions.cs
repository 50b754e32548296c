/*
 * Six extension methods on IOrderItem, each casting to RestOrderItem and awaiting its same-named
 * method. They cover reading by id, listing by one or several laboratory order ids, updating,
 * creating from a template and deleting. A null receiver ends in NullReferenceException and a
 * different implementation in InvalidCastException, both delivered through the task because the
 * methods are async.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.OrderItem;

namespace fenlaNex.Core.Rest
{
    public static class RestOrderItemExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IOrderItem orderItem, int id)
        {
            return await ((RestOrderItem) orderItem).GetByIdAsync(id);
        }

        /// <summary>
        /// getMaterialsFromReferenceLabOrder defaults to false here and is always passed
        /// explicitly, so RestOrderItem receives either the caller's value or false.
        /// </summary>
        public static async Task<GetListByLaboratoryOrderIdResponse> GetListByLaboratoryOrderIdAsync(this IOrderItem orderItem, int laboratoryOrderId, bool getMaterialsFromReferenceLabOrder = false)
        {
            return await ((RestOrderItem) orderItem).GetListByLaboratoryOrderIdAsync(laboratoryOrderId, getMaterialsFromReferenceLabOrder);
        }

        public static async Task<UpdateResponse> UpdateAsync(this IOrderItem _orderItem, GetByIdResponse.OrderItemInfo orderItem)
        {
            return await ((RestOrderItem) _orderItem).UpdateAsync(orderItem);
        }

        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IOrderItem _orderItem, GetByIdResponse.OrderItemInfo orderItem)
        {
            return await ((RestOrderItem) _orderItem).CreateByTemplateAsync(orderItem);
        }

        /// <summary>
        /// The id array is forwarded as the same reference; a null or empty array reaches
        /// RestOrderItem unchanged.
        /// </summary>
        public static async Task<GetListByMultipleLaboratoryOrderIdsResponse> GetListByMultipleLaboratoryOrderIdsAsync(this IOrderItem _orderItem, int[] laboratoryOrderIds)
        {
            return await ((RestOrderItem) _orderItem).GetListByMultipleLaboratoryOrderIdsAsync(laboratoryOrderIds);
        }

        public static async Task<DeleteResponse> DeleteAsync(this IOrderItem _orderItem, int id)
        {
            return await ((RestOrderItem) _orderItem).DeleteAsync(id);
        }
    }
}
