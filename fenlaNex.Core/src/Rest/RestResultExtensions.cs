/*
 * Lets code holding an IResult reference reach RestResult's async operations: value trends, newest
 * results, details and documents, archiving, favorites, read and archived state, messages,
 * counters, search, templates and cleanup. Each extension casts the receiver to RestResult and
 * awaits the instance method of the same name, passing every argument and default through
 * unchanged and returning its result. The cast is explicit, so a receiver of another IResult
 * implementation throws InvalidCastException, and a null receiver throws NullReferenceException at
 * the call. Where the receiver is already typed as RestResult, C# binds to the instance method and
 * skips these extensions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Request.Result;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Response.Result;
using fenlaNex.Core.Service.V1.Result;

namespace fenlaNex.Core.Rest
{
    public static class RestResultExtensions
    {
        /// <summary>
        /// startDate and endDate are nullable and forwarded as they are; RestResult decides how a
        /// missing bound is treated.
        /// </summary>
        public static async Task<IList<GetValueTrendResponse>> GetValueTrendAsync(this IResult result, int patientId, string testIdentifier, DateTime? startDate, DateTime? endDate) =>
            await ((RestResult) result).GetValueTrendAsync(patientId, testIdentifier, startDate, endDate);

        /// <summary>
        /// These defaults (empty query, null paging) are what RestResult receives when a caller
        /// omits them, so changing them changes behaviour for every caller that relies on them.
        /// </summary>
        public static async Task<IList<GetNewestResultResponse>> GetNewestResultAsync(this IResult result, int daysInPast, string query = "", int? startIndex = null, int? resultCount = null) =>
            await ((RestResult) result).GetNewestResultAsync(daysInPast, query, startIndex, resultCount);

        public static async Task<GetResultDetailResponse> GetResultDetailsAsync(this IResult result, int resultId, bool? markAsViewed = null) =>
            await ((RestResult) result).GetResultDetailsAsync(resultId, markAsViewed);

        /// <summary>
        /// Returns a plain Task, so completion is the only outcome; an exception thrown by
        /// RestResult surfaces when the caller awaits the task.
        /// </summary>
        public static async Task MoveResultToArchiveAsync(this IResult result, int resultId) =>
            await ((RestResult) result).MoveResultToArchiveAsync(resultId);

        public static async Task AddResultToFavoritesAsync(this IResult result, int resultId) =>
            await ((RestResult) result).AddResultToFavoritesAsync(resultId);

        public static async Task RemoveResultFromFavoritesAsync(this IResult result, int resultId) =>
            await ((RestResult) result).RemoveResultFromFavoritesAsync(resultId);

        /// <summary>
        /// The contact details default to empty strings, not null, before they reach RestResult.
        /// </summary>
        public static async Task SendMessageForResultAsync(this IResult result, int resultId, string message, string mail = "", string phone = "", string name = "") =>
            await ((RestResult) result).SendMessageForResultAsync(resultId, message, mail, phone, name);

        public static async Task<GetNotificationInfoResponse> GetNotificationInfoAsync(this IResult result, NotificationInfoMask notificationInfoMask) =>
            await ((RestResult) result).GetNotificationInfoAsync(notificationInfoMask);

        public static async Task<GetResultDetailResponseDocument> GetResultDocumentAsync(this IResult result, int documentId) =>
            await ((RestResult) result).GetResultDocumentAsync(documentId);

        /// <summary>
        /// filter defaults to null, and all eight arguments are forwarded by position in the same
        /// order, so a reordered parameter on either side must be matched on the other.
        /// </summary>
        public static async Task<IList<GetNewestResultResponse>> SearchAsync(this IResult result, string query, ResultSearchType searchType, ResultSearchOrderType order, DateTime? startDate,
            DateTime? endDate, int? startIndex = null, int? resultCount = null, IEnumerable<ResultFilter> filter = null) =>
            await ((RestResult) result).SearchAsync(query, searchType, order, startDate, endDate, startIndex, resultCount, filter);

        /// <summary>
        /// query defaults to null here, but GetNewestResultAsync defaults it to an empty string;
        /// each value is passed through as it is.
        /// </summary>
        public static async Task<GetResultCounterResponse> GetResultCounterAsync(this IResult result, ResultCounterMask mask, ResultIndexMode mode = ResultIndexMode.All,
            DateTime? startDate = null, DateTime? endDate = null, int? patientId = null, string query = null, IEnumerable<ResultFilter> filter = null,
            ResultListArea area = ResultListArea.Normal) =>
            await ((RestResult) result).GetResultCounterAsync(mask, mode, startDate, endDate, patientId, query, filter, area);

        /// <summary>
        /// The receiver is named _result because result names the template data, a ResultInfo
        /// nested in GetByIdResponse.
        /// </summary>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IResult _result, GetByIdResponse.ResultInfo result) =>
            await ((RestResult) _result).CreateByTemplateAsync(result);

        public static async Task<GetByIdResponse> GetByIdAsync(this IResult result, int id) =>
            await ((RestResult) result).GetByIdAsync(id);

        public static async Task<GetListFindResponse> GetListFindAsync(this IResult result, int senderId, int patientId, string laboratoryNumber, DateTime? laboratoryDate, TypeOfResult typeOfResult) =>
            await ((RestResult) result).GetListFindAsync(senderId, patientId, laboratoryNumber, laboratoryDate, typeOfResult);

        public static async Task<UpdateResponse> UpdateAsync(this IResult _result, GetByIdResponse.ResultInfo result) =>
            await ((RestResult) _result).UpdateAsync(result);

        public static async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(this IResult _result, int laboratoryId, GetListByLaboratoryIdRequest.FilterOptions filterOptions) =>
            await ((RestResult) _result).GetListByLaboratoryIdAsync(laboratoryId, filterOptions);

        public static async Task<SetConfirmedByIdResponse> SetConfirmedByIdAsync(this IResult _result, int resultId) =>
            await ((RestResult) _result).SetConfirmedByIdAsync(resultId);

        public static async Task<DeleteByIdResponse> DeleteByIdAsync(this IResult result, int resultId) =>
            await ((RestResult) result).DeleteByIdAsync(resultId);

        /// <summary>
        /// Takes an array of ids, so one call can change the read state of several results;
        /// SetArchivedStateByIdAsync and SetFavoriteStateByIdAsync follow the same pattern.
        /// </summary>
        public static async Task<SetReadStateByIdResponse> SetReadStateByIdAsync(this IResult result, int[] resultId, bool isRead) =>
            await ((RestResult) result).SetReadStateByIdAsync(resultId, isRead);

        public static async Task<SetArchivedStateByIdResponse> SetArchivedStateByIdAsync(this IResult result, int[] resultId, bool isArchived) =>
            await ((RestResult) result).SetArchivedStateByIdAsync(resultId, isArchived);

        public static async Task<SetFavoriteStateByIdResponse> SetFavoriteStateByIdAsync(this IResult result, int[] resultId, bool isFavorite) =>
            await ((RestResult) result).SetFavoriteStateByIdAsync(resultId, isFavorite);

        public static async Task<CleanupResponse> CleanupAsync(this IResult result) =>
            await ((RestResult)result).CleanupAsync();

        /// <summary>
        /// Unlike the others, this one forwards a whole request object built by the caller, and it
        /// returns an ImportResultRequestResult rather than a response type.
        /// </summary>
        public static async Task<ImportResultRequestResult> GetByCodeAsync(this IResult result, GetByCodeRequest request) =>
            await ((RestResult) result).GetByCodeAsync(request);

        public static async Task<GetListByIdsResponse> GetListByIdsAsync(this IResult result, int[] ids) =>
            await ((RestResult)result).GetListByIdsAsync(ids);
    }
}
