/*
 * Lets code holding an IResultMaterial reach RestResultMaterial's async lookups by id and by
 * result id. Each method casts the receiver and awaits the instance method, so a receiver of
 * another implementation throws InvalidCastException.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.ResultMaterial;

namespace fenlaNex.Core.Rest
{
    public static class RestResultMaterialExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IResultMaterial resultMaterial, int id) =>
            await ((RestResultMaterial) resultMaterial).GetByIdAsync(id);

        public static async Task<GetListByResultIdResponse> GetListByResultIdAsync(this IResultMaterial resultMaterial, int resultId) =>
            await ((RestResultMaterial) resultMaterial).GetListByResultIdAsync(resultId);
    }
}
