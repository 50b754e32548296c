/*
 * Routes reads, creation, updates and reordering of laboratory contacts from an ILaboratoryContact
 * reference to RestLaboratoryContact. Each method casts the receiver and awaits the concrete
 * method with unchanged arguments. A receiver of another type faults the returned task with
 * InvalidCastException.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.LaboratoryContact;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestLaboratoryContactExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this ILaboratoryContact laboratoryContact, int id)
        {
            return await ((RestLaboratoryContact)laboratoryContact).GetByIdAsync(id);
        }
        public static async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(this ILaboratoryContact laboratoryContact, int laboratoryId)
        {
            return await ((RestLaboratoryContact)laboratoryContact).GetListByLaboratoryIdAsync(laboratoryId);
        }
        /// <summary>
        /// Here the receiver carries the underscore name, and laboratoryContact is the contact data
        /// sent for creation. Its type is the one GetByIdResponse carries.
        /// </summary>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this ILaboratoryContact _laboratoryContact, GetByIdResponse.LaboratoryContactInfo laboratoryContact)
        {
            return await ((RestLaboratoryContact)_laboratoryContact).CreateByTemplateAsync(laboratoryContact);
        }
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this ILaboratoryContact _laboratoryContact, GetByIdResponse.LaboratoryContactInfo laboratoryContact)
        {
            return await ((RestLaboratoryContact)_laboratoryContact).UpdateByIdAsync(laboratoryContact);
        }
        /// <summary>
        /// The id array is forwarded in the caller's order and is not copied, so
        /// RestLaboratoryContact receives the order given here.
        /// </summary>
        public static async Task<SetOrderByIdsResponse> SetOrderByIdsAsync(this ILaboratoryContact _laboratoryContact, int laboratoryId, int[] orderedLaboratoryContactIds)
        {
            return await ((RestLaboratoryContact)_laboratoryContact).SetOrderByIdsAsync(laboratoryId, orderedLaboratoryContactIds);
        }
    }
}
