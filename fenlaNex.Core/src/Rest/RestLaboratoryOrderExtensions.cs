/*
 * Forwards lookups, listing, updates and creation of laboratory orders from an ILaboratoryOrder
 * reference to RestLaboratoryOrder. Each wrapper casts the receiver, awaits the call and returns
 * the concrete result as is.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.LaboratoryOrder;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestLaboratoryOrderExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this ILaboratoryOrder order, int id)
        {
            return await ((RestLaboratoryOrder)order).GetByIdAsync(id);
        }
        /// <summary>
        /// The ListFilter reference is passed on exactly as the caller built it, and this wrapper
        /// reads none of its members.
        /// </summary>
        public static async Task<GetListResponse> GetListAsync(this ILaboratoryOrder order, ListFilter filter)
        {
            return await ((RestLaboratoryOrder)order).GetListAsync(filter);
        }
        public static async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(this ILaboratoryOrder order, int orderId)
        {
            return await ((RestLaboratoryOrder)order).GetListByOrderIdAsync(orderId);
        }
        /// <summary>
        /// The lookup takes laboratoryId, orderNo and patientId together. GetListByOrderNoAsync
        /// below drops patientId and returns a GetListByOrderNoResponse instead.
        /// </summary>
        public static async Task<GetByOrderNoResponse> GetByOrderNoAsync(this ILaboratoryOrder order, int laboratoryId, string orderNo, int patientId)
        {
            return await ((RestLaboratoryOrder)order).GetByOrderNoAsync(laboratoryId, orderNo, patientId);
        }
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this ILaboratoryOrder order, GetByIdResponse.LaboratoryOrderInfo laboratoryOrder)
        {
            return await ((RestLaboratoryOrder)order).UpdateByIdAsync(laboratoryOrder);
        }
        /// <summary>
        /// Takes the same LaboratoryOrderInfo type as UpdateByIdAsync, so an object read with
        /// GetByIdAsync can be handed to either call.
        /// </summary>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this ILaboratoryOrder order, GetByIdResponse.LaboratoryOrderInfo laboratoryOrder)
        {
            return await ((RestLaboratoryOrder)order).CreateByTemplateAsync(laboratoryOrder);
        }
        public static async Task<GetListByOrderNoResponse> GetListByOrderNoAsync(this ILaboratoryOrder order, int laboratoryId, string orderNo)
        {
            return await ((RestLaboratoryOrder)order).GetListByOrderNoAsync(laboratoryId, orderNo);
        }
    }
}
