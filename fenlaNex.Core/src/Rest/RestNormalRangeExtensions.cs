/*
 * Five extension methods on INormalRange, each casting the receiver to RestNormalRange and
 * awaiting that class's method of the same name with the same arguments. Through them, normal
 * ranges can be listed or deleted by request id, updated, created from a template and deleted by
 * id. Because the methods are async, a failed cast surfaces as an InvalidCastException inside the
 * returned task, not at the call itself.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.NormalRange;

namespace fenlaNex.Core.Rest
{
    public static class RestNormalRangeExtensions
    {
        public static async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(this INormalRange normalRange, int requestId)
        {
            return await ((RestNormalRange) normalRange).GetListByRequestIdAsync(requestId);
        }

        public static async Task<DeleteByRequestIdResponse> DeleteByRequestIdAsync(this INormalRange normalRange, int requestId)
        {
            return await ((RestNormalRange) normalRange).DeleteByRequestIdAsync(requestId);
        }

        /// <summary>
        /// The receiver is named _normalRange so that normalRange can name the record being sent
        /// on.
        /// </summary>
        public static async Task<UpdateResponse> UpdateAsync(this INormalRange _normalRange, GetByIdResponse.NormalRangeInfo normalRange)
        {
            return await ((RestNormalRange) _normalRange).UpdateAsync(normalRange);
        }

        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this INormalRange _normalRange, GetByIdResponse.NormalRangeInfo normalRange)
        {
            return await ((RestNormalRange) _normalRange).CreateByTemplateAsync(normalRange);
        }

        public static async Task<DeleteByIdResponse> DeleteByIdAsync(this INormalRange _normalRange, int id)
        {
            return await ((RestNormalRange) _normalRange).DeleteByIdAsync(id);
        }
    }
}
