/*
 * Casts an ILaboratoryMessage to RestLaboratoryMessage and awaits either its lookup by id or its
 * delete by result id, returning the response unchanged.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.LaboratoryMessage;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestLaboratoryMessageExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this ILaboratoryMessage laboratoryMessage, int id)
        {
            return await ((RestLaboratoryMessage)laboratoryMessage).GetByIdAsync(id);
        }
        /// <summary>
        /// The argument is a result id, not a message id, and it is forwarded without checks.
        /// </summary>
        public static async Task<DeleteByResultIdResponse> DeleteByResultIdAsync(this ILaboratoryMessage laboratoryMessage, int resultId)
        {
            return await ((RestLaboratoryMessage)laboratoryMessage).DeleteByResultIdAsync(resultId);
        }
    }
}
