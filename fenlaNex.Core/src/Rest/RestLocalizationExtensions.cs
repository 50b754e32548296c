/*
 * Bridges ILocalization to RestLocalization for two kinds of record, localizations and their
 * positions. For each kind it covers reads, lists, creation, update and deletion. Every wrapper
 * casts the receiver, awaits the concrete method and returns its response unchanged, so these
 * calls share no state and need no set order.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Localization;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestLocalizationExtensions
    {
        /// <summary>
        /// The template is a LocalizationInfo, the type GetByIdResponse carries. Create, update and
        /// delete of a localization all take this type rather than a bare id.
        /// </summary>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this ILocalization _localization, GetByIdResponse.LocalizationInfo localization)
        {
            return await ((RestLocalization)_localization).CreateByTemplateAsync(localization);
        }
        public static async Task<GetByIdResponse> GetByIdAsync(this ILocalization localization, int id)
        {
            return await ((RestLocalization)localization).GetByIdAsync(id);
        }
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this ILocalization _localization, GetByIdResponse.LocalizationInfo localization)
        {
            return await ((RestLocalization)_localization).UpdateByIdAsync(localization);
        }
        /// <summary>
        /// Deletion needs the whole LocalizationInfo, not just its id. This wrapper passes the
        /// reference through and inspects none of its fields.
        /// </summary>
        public static async Task<DeleteByIdResponse> DeleteByIdAsync(this ILocalization _localization, GetByIdResponse.LocalizationInfo localization)
        {
            return await ((RestLocalization)_localization).DeleteByIdAsync(localization);
        }
        public static async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(this ILocalization localization, int id)
        {
            return await ((RestLocalization)localization).GetListByLaboratoryIdAsync(id);
        }
        public static async Task<GetPositionByIdResponse> GetPositionByIdAsync(this ILocalization localization, int id)
        {
            return await ((RestLocalization)localization).GetPositionByIdAsync(id);
        }
        /// <summary>
        /// Position operations work on PositionInfo, nested in GetPositionByIdResponse, so update,
        /// delete and create of a position all take that type.
        /// </summary>
        public static async Task<UpdatePositionByIdResponse> UpdatePositionByIdAsync(this ILocalization localization, GetPositionByIdResponse.PositionInfo position)
        {
            return await ((RestLocalization)localization).UpdatePositionByIdAsync(position);
        }
        public static async Task<DeletePositionByIdResponse> DeletePositionByIdAsync(this ILocalization localization, GetPositionByIdResponse.PositionInfo position)
        {
            return await ((RestLocalization)localization).DeletePositionByIdAsync(position);
        }
        public static async Task<GetPositionsByLocalizationIdResponse> GetPositionsByLocalizationIdAsync(this ILocalization localization, int id)
        {
            return await ((RestLocalization)localization).GetPositionsByLocalizationIdAsync(id);
        }
        /// <summary>
        /// Batch form of GetPositionsByLocalizationIdAsync. The ids array is passed on as given, so
        /// duplicate ids or an empty or null array reach RestLocalization unchanged.
        /// </summary>
        public static async Task<GetPositionsByLocalizationIdsResponse> GetPositionsByLocalizationIdsAsync(this ILocalization localization, int[] ids)
        {
            return await ((RestLocalization)localization).GetPositionsByLocalizationIdsAsync(ids);
        }
        public static async Task<CreatePositionByTemplateResponse> CreatePositionByTemplateAsync(this ILocalization localization, GetPositionByIdResponse.PositionInfo position)
        {
            return await ((RestLocalization)localization).CreatePositionByTemplateAsync(position);
        }
        /// <summary>
        /// Takes laboratoryId before the ident, the same order used by the material and laboratory
        /// test ident lookups.
        /// </summary>
        public static async Task<GetByIdentResponse> GetByIdentAsync(this ILocalization localization, int laboratoryId, string ident)
        {
            return await ((RestLocalization)localization).GetByIdentAsync(laboratoryId, ident);
        }
    }
}
