/*
 * Forwards async sender operations from an ISender reference to RestSender: lookups by id,
 * laboratory, customer number or BSNR, several lists, localization restrictions, adding doctors,
 * updates and creation from a template. Each method casts the receiver to RestSender and awaits
 * the method of the same name with unchanged arguments. Because of that cast, any other ISender
 * implementation fails with InvalidCastException.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Sender;

namespace fenlaNex.Core.Rest
{
    public static class RestSenderExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this ISender sender, int id) =>
            await ((RestSender) sender).GetByIdAsync(id);

        public static async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(this ISender sender, int laboratoryId) =>
            await ((RestSender) sender).GetListByLaboratoryIdAsync(laboratoryId);

        public static async Task<GetRestrictedLocalizationsBySenderIdResponse> GetRestrictedLocalizationsBySenderIdAsync(this ISender sender, int id) =>
            await ((RestSender) sender).GetRestrictedLocalizationsBySenderIdAsync(id);

        /// <summary>
        /// id is the sender and localizationId the localization to restrict; the remove method
        /// below takes the same pair.
        /// </summary>
        public static async Task<AddLocalizationRestrictionBySenderIdResponse> AddLocalizationRestrictionBySenderIdAsync(this ISender sender, int id, int localizationId) =>
            await ((RestSender) sender).AddLocalizationRestrictionBySenderIdAsync(id, localizationId);

        public static async Task<RemoveLocalizationRestrictionBySenderIdResponse> RemoveLocalizationRestrictionBySenderIdAsync(this ISender sender, int id, int localizationId) =>
            await ((RestSender) sender).RemoveLocalizationRestrictionBySenderIdAsync(id, localizationId);

        /// <summary>
        /// The receiver is _sender because sender names the SenderInfo being written back, the same
        /// type GetByIdAsync returns inside its response.
        /// </summary>
        public static async Task<UpdateResponse> UpdateAsync(this ISender _sender, GetByIdResponse.SenderInfo sender) =>
            await ((RestSender) _sender).UpdateAsync(sender);

        /// <summary>
        /// doctorId is an array, so several doctors can be added to one sender in a single call.
        /// </summary>
        public static async Task<AddDoctorsByIdResponse> AddDoctorsByIdAsync(this ISender sender, int senderId, int[] doctorId) =>
            await ((RestSender) sender).AddDoctorsByIdAsync(senderId, doctorId);

        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this ISender _sender, GetByIdResponse.SenderInfo sender) =>
            await ((RestSender) _sender).CreateByTemplateAsync(sender);

        public static async Task<GetByLaboratoryCustomerNumberResponse> GetByLaboratoryCustomerNumberAsync(this ISender sender, int laboratoryId, string customerNumber) =>
            await ((RestSender) sender).GetByLaboratoryCustomerNumberAsync(laboratoryId, customerNumber);

        public static async Task<GetListResponse> GetListAsync(this ISender sender) =>
            await ((RestSender) sender).GetListAsync();

        /// <summary>
        /// Returns GetListResponse, the same type as GetListAsync and GetListVeterinaryAsync, so
        /// all three lists can be handled by one code path.
        /// </summary>
        public static async Task<GetListResponse> GetListByMultipleIdsAsync(this ISender sender, int[] ids) =>
            await ((RestSender) sender).GetListByMultipleIdsAsync(ids);

        public static async Task<GetListForLaboratoryByBSNRResponse> GetListForLaboratoryByBSNRAsync(this ISender sender, int laboratoryId, string bsnr) =>
            await ((RestSender) sender).GetListForLaboratoryByBSNRAsync(laboratoryId, bsnr);

        public static async Task<GetListResponse> GetListVeterinaryAsync(this ISender sender) =>
            await ((RestSender) sender).GetListVeterinaryAsync();
    }
}
