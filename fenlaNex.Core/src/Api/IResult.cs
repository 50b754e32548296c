/*
 * Declares the result contract in two groups: V2 members that fetch trends, newest results,
 * details, documents, counters and search hits or archive, favorite and message one result, and V1
 * members for lookup, update, template creation, deletion, state flags, cleanup and code import.
 * Unlike the request interfaces, these calls are synchronous.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Service.V1.Result;

namespace fenlaNex.Core.Api
{
    using V2.Common;
    using V2.Request;
    using V2.Request.Result;
    using V2.Response.Result;
    using static fenlaNex.Core.Service.V1.Result.GetListByLaboratoryIdRequest;

    public interface IResult
    {
        //V2
        IList<GetValueTrendResponse> GetValueTrend(Int32 patientId, String testIdentifier, DateTime? startDate, DateTime? endDate);
        /// <summary>
        /// Paging and query are optional, so GetNewestResult(7) passes an empty query and null
        /// startIndex and resultCount.
        /// </summary>
        IList<GetNewestResultResponse> GetNewestResult(Int32 daysInPast, String query = "", Int32? startIndex = null, Int32? resultCount = null);
        GetResultDetailResponse GetResultDetails(Int32 resultId, bool? markAsViewed = null);
        void MoveResultToArchive(Int32 resultId);
        void AddResultToFavorites(Int32 resultId);
        void RemoveResultFromFavorites(Int32 resultId);
        /// <summary>
        /// Only the result id and message are required; the contact fields default to empty
        /// strings.
        /// </summary>
        void SendMessageForResult(Int32 resultId, String message, String mail = "", String phone = "", String name = "");
        /// <summary>
        /// The mask is a flags enum, so one call can ask for several counts, e.g.
        /// CountOfUnreadUrgentResults | CountOfUnreadTotal = 2 | 8 = 10.
        /// </summary>
        GetNotificationInfoResponse GetNotificationInfo(NotificationInfoMask notificationInfoMask);
        GetResultDetailResponseDocument GetResultDocument(Int32 documentId);
        IList<GetNewestResultResponse> Search(String query, ResultSearchType searchType, ResultSearchOrderType order, DateTime? startDate, DateTime? endDate, Int32? startIndex = null, Int32? resultCount = null, IEnumerable<ResultFilter> Filter = null);
        /// <summary>
        /// Only mask is required; the other arguments default to ResultIndexMode.All,
        /// ResultListArea.Normal and null.
        /// </summary>
        GetResultCounterResponse GetResultCounter(ResultCounterMask mask, ResultIndexMode mode = ResultIndexMode.All, DateTime? startDate = null, DateTime? endDate = null, Int32? patientId = null, String query = null, IEnumerable<ResultFilter> filter = null, ResultListArea area = ResultListArea.Normal, Int32[] patientIds = null);

        //V1
        GetListFindResponse GetListFind(Int32 senderId, Int32 patientId, String laboratoryNumber, DateTime? laboratoryDate, TypeOfResult typeOfResult);

        GetByIdResponse GetById(Int32 id);

        UpdateResponse Update(
            GetByIdResponse.ResultInfo result);

        DeleteByIdResponse DeleteById(Int32 resultId);

        CreateByTemplateResponse CreateByTemplate(
            GetByIdResponse.ResultInfo result);

        GetListByLaboratoryIdResponse GetListByLaboratoryId(Int32 laboratoryId, FilterOptions filterOptions);
        SetConfirmedByIdResponse SetConfirmedById(Int32 resultId);

        /// <summary>
        /// These setters take an array of result ids and one Boolean, so one call carries the same
        /// flag value for a whole batch.
        /// </summary>
        SetReadStateByIdResponse SetReadStateById(Int32[] resultId, Boolean isRead);
        SetArchivedStateByIdResponse SetArchivedStateById(Int32[] resultId, Boolean isArchived);
        SetFavoriteStateByIdResponse SetFavoriteStateById(Int32[] resultId, Boolean isFavorite);

        CleanupResponse Cleanup();
        ImportResultRequestResult GetByCode(GetByCodeRequest request);

	    GetListByIdsResponse GetListByIds(int[] ids);
    }
}
