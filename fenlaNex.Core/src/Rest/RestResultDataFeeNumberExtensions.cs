/*
 * Extension methods on IResultDataFeeNumber, each casting to RestResultDataFeeNumber and awaiting
 * the same-named method. They create a fee number from a template, read it by id, list or delete
 * those of one result data id, and update one. Because the methods are async, a failed cast or a
 * null receiver shows up as an exception when the task is awaited.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.ResultDataFeeNumber;

namespace fenlaNex.Core.Rest
{
    public static class RestResultDataFeeNumberExtensions
    {
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IResultDataFeeNumber _resultDataFeeNumber, GetByIdResponse.ResultDataFeeNumberInfo resultDataFeeNumber)
        {
            return await ((RestResultDataFeeNumber) _resultDataFeeNumber).CreateByTemplateAsync(resultDataFeeNumber);
        }

        public static async Task<GetByIdResponse> GetByIdAsync(this IResultDataFeeNumber _resultDataFeeNumber, int id)
        {
            return await ((RestResultDataFeeNumber) _resultDataFeeNumber).GetByIdAsync(id);
        }

        /// <summary>
        /// resultDataId names the owning result data row, not a fee number id as in GetByIdAsync.
        /// </summary>
        public static async Task<GetListByResultDataIdResponse> GetListByResultDataIdAsync(this IResultDataFeeNumber _resultDataFeeNumber, int resultDataId)
        {
            return await ((RestResultDataFeeNumber) _resultDataFeeNumber).GetListByResultDataIdAsync(resultDataId);
        }

        public static async Task<UpdateResponse> UpdateAsync(this IResultDataFeeNumber _resultDataFeeNumber, GetByIdResponse.ResultDataFeeNumberInfo resultDataFeeNumber)
        {
            return await ((RestResultDataFeeNumber) _resultDataFeeNumber).UpdateAsync(resultDataFeeNumber);
        }

        /// <summary>
        /// Deletes by resultDataId, the same key used for listing above; no delete by fee number id
        /// is offered here.
        /// </summary>
        public static async Task<DeleteByResultDataIdResponse> DeleteByResultDataIdAsync(this IResultDataFeeNumber _resultDataFeeNumber, int resultDataId)
        {
            return await ((RestResultDataFeeNumber) _resultDataFeeNumber).DeleteByResultDataIdAsync(resultDataId);
        }
    }
}
