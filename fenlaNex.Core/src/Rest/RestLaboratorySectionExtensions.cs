/*
 * Lets ILaboratorySection callers read sections by id, by name or by test ident and create them
 * from a template. Each method casts to RestLaboratorySection and awaits its matching method.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.LaboratorySection;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestLaboratorySectionExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this ILaboratorySection laboratorySection, int id)
        {
            return await ((RestLaboratorySection)laboratorySection).GetByIdAsync(id);
        }
        /// <summary>
        /// Both laboratoryId and name are forwarded unchanged, with no trimming or null check here.
        /// </summary>
        public static async Task<GetByNameResponse> GetByNameAsync(this ILaboratorySection laboratorySection, int laboratoryId, string name)
        {
            return await ((RestLaboratorySection)laboratorySection).GetByNameAsync(laboratoryId, name);
        }
        public static async Task<GetByLaboratoryTestIdentResponse> GetByLaboratoryTestIdentAsync(this ILaboratorySection laboratorySection, int laboratoryId, string laboratoryTestIdent)
        {
            return await ((RestLaboratorySection)laboratorySection).GetByLaboratoryTestIdentAsync(laboratoryId, laboratoryTestIdent);
        }
        /// <summary>
        /// The template is the same LaboratorySectionInfo type that GetByIdAsync returns inside its
        /// response, so a fetched section can serve as input.
        /// </summary>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this ILaboratorySection laboratorySection, GetByIdResponse.LaboratorySectionInfo laboratorySectionInfo)
        {
            return await ((RestLaboratorySection)laboratorySection).CreateByTemplateAsync(laboratorySectionInfo);
        }
    }
}
