/*
 * Extension methods that cast an IRequestMaterial to RestRequestMaterial to read one material by
 * id or list those of several requests.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.RequestMaterial;

namespace fenlaNex.Core.Rest
{
    public static class RestRequestMaterialExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IRequestMaterial _requestMaterial, int id)
        {
            return await ((RestRequestMaterial) _requestMaterial).GetByIdAsync(id);
        }

        /// <summary>
        /// The parameter named ids is forwarded as the request ids of the call.
        /// </summary>
        public static async Task<GetListByMultipleRequestIdsResponse> GetListByMultipleRequestIdsAsync(this IRequestMaterial _requestMaterial, int[] ids)
        {
            return await ((RestRequestMaterial) _requestMaterial).GetListByMultipleRequestIdsAsync(ids);
        }
    }
}
