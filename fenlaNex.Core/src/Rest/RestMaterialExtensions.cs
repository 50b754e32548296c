/*
 * Gives IMaterial references the material lookups, list queries, update and creation of
 * RestMaterial. Each method casts the receiver and awaits the matching concrete method.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Material;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestMaterialExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IMaterial material, int id)
        {
            return await ((RestMaterial)material).GetByIdAsync(id);
        }
        /// <summary>
        /// laboratoryId comes first and materialIdent second, and both are passed through without
        /// validation.
        /// </summary>
        public static async Task<GetByIdentResponse> GetByIdentAsync(this IMaterial material, int laboratoryId, string materialIdent)
        {
            return await ((RestMaterial)material).GetByIdentAsync(laboratoryId, materialIdent);
        }
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this IMaterial _material, GetByIdResponse.MaterialInfo material)
        {
            return await ((RestMaterial)_material).UpdateByIdAsync(material);
        }
        /// <summary>
        /// Accepts several request ids at once. The array reference is forwarded as is, so an empty
        /// or null array reaches RestMaterial unchanged.
        /// </summary>
        public static async Task<GetListByMultipleRequestIdsResponse> GetListByMultipleRequestIdsAsync(this IMaterial material, int[] requestIds)
        {
            return await ((RestMaterial)material).GetListByMultipleRequestIdsAsync(requestIds);
        }
        public static async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(this IMaterial material, int laboratoryId)
        {
            return await ((RestMaterial)material).GetListByLaboratoryIdAsync(laboratoryId);
        }
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IMaterial _material, GetByIdResponse.MaterialInfo material)
        {
            return await ((RestMaterial)_material).CreateByTemplateAsync(material);
        }
    }
}
