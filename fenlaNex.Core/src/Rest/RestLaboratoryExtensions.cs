/*
 * Exposes the laboratory operations of RestLaboratory through any ILaboratory reference, from
 * listings and request directory paging to inquiries. Each method casts the receiver, awaits the
 * concrete call and returns its result untouched, so calls share no state. The response types are
 * resolved through both the response namespaces and the V1 Laboratory service namespace imported
 * here.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Response.Laboratory;
using fenlaNex.Core.Service.V1.Laboratory;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestLaboratoryExtensions
    {
        /// <summary>
        /// The receiver must be a RestLaboratory at run time. Any other ILaboratory implementation
        /// faults the returned task with InvalidCastException when it is awaited. A null receiver
        /// faults it with NullReferenceException.
        /// </summary>
        public static async Task<IList<GetLaboratoryContactResponse>> GetLaboratoryContactsAsync(this ILaboratory laboratory, int laboratoryId)
        {
            return await ((RestLaboratory)laboratory).GetLaboratoryContactsAsync(laboratoryId);
        }
        /// <summary>
        /// GetAsync and GetListAsync both take no arguments but return different types. GetAsync
        /// returns an IList of GetLaboratoriesResponse items, and GetListAsync returns a single
        /// GetListResponse.
        /// </summary>
        public static async Task<IList<GetLaboratoriesResponse>> GetAsync(this ILaboratory laboratory)
        {
            return await ((RestLaboratory)laboratory).GetAsync();
        }
        public static async Task<GetByIdResponse> GetByIdAsync(this ILaboratory laboratory, int id)
        {
            return await ((RestLaboratory)laboratory).GetByIdAsync(id);
        }
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this ILaboratory _laboratory, GetByIdResponse.LaboratoryInfo laboratory)
        {
            return await ((RestLaboratory)_laboratory).UpdateByIdAsync(laboratory);
        }
        public static async Task<GetSectionsByLaboratoryIdResponse> GetSectionsByLaboratoryIdAsync(this ILaboratory laboratory, int id)
        {
            return await ((RestLaboratory)laboratory).GetSectionsByLaboratoryIdAsync(id);
        }
        public static async Task<GetMaterialsByLaboratoryIdResponse> GetMaterialsByLaboratoryIdAsync(this ILaboratory laboratory, int id)
        {
            return await ((RestLaboratory)laboratory).GetMaterialsByLaboratoryIdAsync(id);
        }
        /// <summary>
        /// skipRequests and requestCount are not range checked here, so a negative value reaches
        /// RestLaboratory as given. query becomes null when omitted.
        /// </summary>
        public static async Task<GetRequestDirectoryResponse> GetRequestDirectoryAsync(this ILaboratory laboratory, int laboratoryId, int skipRequests, int requestCount, string query = null)
        {
            return await ((RestLaboratory)laboratory).GetRequestDirectoryAsync(laboratoryId, skipRequests, requestCount, query);
        }
        public static async Task<GetRequestDirectoryRequestDetailsResponse> GetRequestDirectoryRequestDetailsAsync(this ILaboratory laboratory, int requestId)
        {
            return await ((RestLaboratory)laboratory).GetRequestDirectoryRequestDetailsAsync(requestId);
        }
        /// <summary>
        /// Returns the same response type as the lookup by request id, but takes an ident together
        /// with a laboratoryId instead of a single int.
        /// </summary>
        public static async Task<GetRequestDirectoryRequestDetailsResponse> GetRequestDirectoryRequestDetailsByIdentAsync(this ILaboratory laboratory, string ident, int laboratoryId)
        {
            return await ((RestLaboratory)laboratory).GetRequestDirectoryRequestDetailsByIdentAsync(ident, laboratoryId);
        }
        public static async Task<GetLaboratoryMessageResponse> GetMessagesAsync(this ILaboratory laboratory, int resultId)
        {
            return await ((RestLaboratory)laboratory).GetMessagesAsync(resultId);
        }
        public static async Task<GetByIdentResponse> GetByIdentAsync(this ILaboratory laboratory, string ident)
        {
            return await ((RestLaboratory)laboratory).GetByIdentAsync(ident);
        }
        public static async Task<GetListResponse> GetListAsync(this ILaboratory laboratory)
        {
            return await ((RestLaboratory)laboratory).GetListAsync();
        }
        /// <summary>
        /// No result is returned, yet awaiting the inner task still carries its exceptions to the
        /// caller. mail, phone and name default to empty strings and are forwarded as given.
        /// </summary>
        public static async Task SendInquiryAsync(this ILaboratory laboratory, int senderId, string message, string mail = "", string phone = "", string name = "")
        {
            await ((RestLaboratory)laboratory).SendInquiryAsync(senderId, message, mail, phone, name);
        }
    }
}
