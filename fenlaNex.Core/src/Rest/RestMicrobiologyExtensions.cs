/*
 * Routes microbiology item management from an IMicrobiology reference to RestMicrobiology. Items
 * are read, listed, created, updated and deleted, and separate calls read, add and remove requests
 * by id. Each wrapper casts the receiver, awaits the concrete call and hands back its response
 * without change.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Microbiology;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestMicrobiologyExtensions
    {
        public static async Task<GetItemByIdResponse> GetItemByIdAsync(this IMicrobiology microbiology, int id)
        {
            return await ((RestMicrobiology)microbiology).GetItemByIdAsync(id);
        }
        public static async Task<UpdateItemByIdResponse> UpdateItemByIdAsync(this IMicrobiology microbiology, GetItemByIdResponse.ItemInfo item)
        {
            return await ((RestMicrobiology)microbiology).UpdateItemByIdAsync(item);
        }
        public static async Task<GetItemListByLaboratoryIdResponse> GetItemListByLaboratoryIdAsync(this IMicrobiology microbiology, int id)
        {
            return await ((RestMicrobiology)microbiology).GetItemListByLaboratoryIdAsync(id);
        }
        /// <summary>
        /// Needs all three ids at once, laboratoryId, localizationId and materialId, in that order.
        /// All are ints, so a swapped order compiles and is sent as given.
        /// </summary>
        public static async Task<GetShortcutByUniqueKeysResponse> GetShortcutByUniqueKeysAsync(this IMicrobiology microbiology, int laboratoryId, int localizationId, int materialId)
        {
            return await ((RestMicrobiology)microbiology).GetShortcutByUniqueKeysAsync(laboratoryId, localizationId, materialId);
        }
        public static async Task<CreateItemByTemplateResponse> CreateItemByTemplateAsync(this IMicrobiology microbiology, GetItemByIdResponse.ItemInfo item)
        {
            return await ((RestMicrobiology)microbiology).CreateItemByTemplateAsync(item);
        }
        /// <summary>
        /// Deleting a single item takes the whole ItemInfo. DeleteItemsByRequestIdAsync below takes
        /// only a request id.
        /// </summary>
        public static async Task<DeleteItemByIdResponse> DeleteItemByIdAsync(this IMicrobiology microbiology, GetItemByIdResponse.ItemInfo item)
        {
            return await ((RestMicrobiology)microbiology).DeleteItemByIdAsync(item);
        }
        public static async Task<DeleteItemsByRequestIdResponse> DeleteItemsByRequestIdAsync(this IMicrobiology microbiology, int requestId)
        {
            return await ((RestMicrobiology)microbiology).DeleteItemsByRequestIdAsync(requestId);
        }
        public static async Task<GetRequestsByIdResponse> GetRequestsByIdAsync(this IMicrobiology microbiology, int id)
        {
            return await ((RestMicrobiology)microbiology).GetRequestsByIdAsync(id);
        }
        /// <summary>
        /// Batch form of GetRequestsByIdAsync. The ids array is forwarded untouched, including
        /// empty or duplicate entries.
        /// </summary>
        public static async Task<GetRequestsByIdsResponse> GetRequestsByIdsAsync(this IMicrobiology microbiology, int[] ids)
        {
            return await ((RestMicrobiology)microbiology).GetRequestsByIdsAsync(ids);
        }
        /// <summary>
        /// AddRequestByIdAsync and RemoveRequestByIdAsync both take id first and requestId second.
        /// Both are ints, so the compiler cannot catch a swap.
        /// </summary>
        public static async Task<AddRequestByIdResponse> AddRequestByIdAsync(this IMicrobiology microbiology, int id, int requestId)
        {
            return await ((RestMicrobiology)microbiology).AddRequestByIdAsync(id, requestId);
        }
        public static async Task<RemoveRequestByIdResponse> RemoveRequestByIdAsync(this IMicrobiology microbiology, int id, int requestId)
        {
            return await ((RestMicrobiology)microbiology).RemoveRequestByIdAsync(id, requestId);
        }
    }
}
