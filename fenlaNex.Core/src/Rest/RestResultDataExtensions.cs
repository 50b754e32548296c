/*
 * Six extension methods on IResultData, each casting the receiver to RestResultData and awaiting
 * its same-named method with unchanged arguments. They create result data from a template, read it
 * by id or by result id plus laboratory test ident, list it by result id, update it and delete by
 * result id. A receiver that is not a RestResultData faults the task with InvalidCastException.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.ResultData;

namespace fenlaNex.Core.Rest
{
    public static class RestResultDataExtensions
    {
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IResultData _resultData, GetByIdResponse.ResultDataInfo resultData)
        {
            return await ((RestResultData) _resultData).CreateByTemplateAsync(resultData);
        }

        public static async Task<GetByIdResponse> GetByIdAsync(this IResultData resultData, int id)
        {
            return await ((RestResultData) resultData).GetByIdAsync(id);
        }

        /// <summary>
        /// The lookup key is the pair of result id and laboratory test ident; both go through
        /// unchanged, including a null ident.
        /// </summary>
        public static async Task<GetByLaboratoryTestIdentResponse> GetByLaboratoryTestIdentAsync(this IResultData resultData, int resultId, string laboratoryTestIdent)
        {
            return await ((RestResultData) resultData).GetByLaboratoryTestIdentAsync(resultId, laboratoryTestIdent);
        }

        public static async Task<GetListByResultIdResponse> GetListByResultIdAsync(this IResultData resultData, int resultId)
        {
            return await ((RestResultData) resultData).GetListByResultIdAsync(resultId);
        }

        public static async Task<UpdateResponse> UpdateAsync(this IResultData _resultData, GetByIdResponse.ResultDataInfo resultData)
        {
            return await ((RestResultData) _resultData).UpdateAsync(resultData);
        }

        /// <summary>
        /// Deletes by the owning result id; no single-row delete is offered here.
        /// </summary>
        public static async Task<DeleteByResultIdResponse> DeleteByResultIdAsync(this IResultData resultData, int resultId)
        {
            return await ((RestResultData) resultData).DeleteByResultIdAsync(resultId);
        }
    }
}
