/*
 * Nine extension methods on IOrderRequest, each casting the receiver to RestOrderRequest and
 * awaiting the method of the same name with unchanged arguments. They read requests by id, by
 * order id, by several order ids or by microbiology item id. They also delete by order, by
 * microbiology item or by a list of ids, create from a template and update the import status by
 * id. Any receiver that is not a RestOrderRequest faults the returned task with
 * InvalidCastException.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.OrderRequest;

namespace fenlaNex.Core.Rest
{
    public static class RestOrderRequestExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IOrderRequest _orderRequest, int id)
        {
            return await ((RestOrderRequest) _orderRequest).GetByIdAsync(id);
        }

        public static async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(this IOrderRequest _orderRequest, int orderId)
        {
            return await ((RestOrderRequest) _orderRequest).GetListByOrderIdAsync(orderId);
        }

        /// <summary>
        /// The whole orderIds array is handed on in one call as the same reference; its contents
        /// are not checked here.
        /// </summary>
        public static async Task<GetListByMultipleOrderIdResponse> GetListByMultipleOrderIdAsync(this IOrderRequest _orderRequest, int[] orderIds)
        {
            return await ((RestOrderRequest) _orderRequest).GetListByMultipleOrderIdAsync(orderIds);
        }

        public static async Task<GetListByOrderMicrobiologyItemIdResponse> GetListByOrderMicrobiologyItemIdAsync(this IOrderRequest _orderRequest, int orderMicrobiologyItemId)
        {
            return await ((RestOrderRequest) _orderRequest).GetListByOrderMicrobiologyItemIdAsync(orderMicrobiologyItemId);
        }

        public static async Task<DeleteByOrderIdResponse> DeleteByOrderIdAsync(this IOrderRequest _orderRequest, int orderId)
        {
            return await ((RestOrderRequest) _orderRequest).DeleteByOrderIdAsync(orderId);
        }

        /// <summary>
        /// This delete is keyed by microbiology item id, the one above by order id; both take an
        /// int, so the choice of method alone decides which key is meant.
        /// </summary>
        public static async Task<DeleteByOrderMicrobiologyItemIdResponse> DeleteByOrderMicrobiologyItemIdAsync(this IOrderRequest _orderRequest, int orderMicrobiologyItemId)
        {
            return await ((RestOrderRequest) _orderRequest).DeleteByOrderMicrobiologyItemIdAsync(orderMicrobiologyItemId);
        }

        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IOrderRequest _orderRequest, GetByIdResponse.OrderRequestInfo orderRequest)
        {
            return await ((RestOrderRequest) _orderRequest).CreateByTemplateAsync(orderRequest);
        }

        public static async Task<DeleteByMultipleIdResponse> DeleteByMultipleIdsAsync(this IOrderRequest _orderRequest, int[] ids)
        {
            return await ((RestOrderRequest) _orderRequest).DeleteByMultipleIdsAsync(ids);
        }

        /// <summary>
        /// Only the id is sent, so the caller does not pass whatever import status results;
        /// RestOrderRequest determines it.
        /// </summary>
        public static async Task<UpdateImportStatusByIdResponse> UpdateImportStatusByIdAsync(this IOrderRequest _orderRequest, int id)
        {
            return await ((RestOrderRequest) _orderRequest).UpdateImportStatusByIdAsync(id);
        }
    }
}
