/*
 * Forwards reads, updates, creation, deletion and listing by request of methods from an IMethod
 * reference to RestMethod. Each call is cast and awaited.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Method;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestMethodExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IMethod _method, int methodId)
        {
            return await ((RestMethod)_method).GetByIdAsync(methodId);
        }
        /// <summary>
        /// Unlike the other extension classes, this update is named UpdateAsync, not
        /// UpdateByIdAsync, and it takes the MethodInfo object.
        /// </summary>
        public static async Task<UpdateResponse> UpdateAsync(this IMethod _method, GetByIdResponse.MethodInfo method)
        {
            return await ((RestMethod)_method).UpdateAsync(method);
        }
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IMethod _method, GetByIdResponse.MethodInfo method)
        {
            return await ((RestMethod)_method).CreateByTemplateAsync(method);
        }
        public static async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(this IMethod method, int requestId)
        {
            return await ((RestMethod)method).GetListByRequestIdAsync(requestId);
        }
        /// <summary>
        /// Deletion here takes only the methodId. The localization and microbiology deletes take
        /// the whole info object instead.
        /// </summary>
        public static async Task<DeleteByIdResponse> DeleteByIdAsync(this IMethod _method, int methodId)
        {
            return await ((RestMethod)_method).DeleteByIdAsync(methodId);
        }
    }
}
