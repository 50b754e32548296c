/*
 * Wraps remote operations on results as thin client calls. Each method builds a typed request
 * stamped with the framework's current authentication token, then passes the implementation type,
 * version, controller name, function name and request to the shared framework, returning its typed
 * response. Every Service-type call here uses version 1 and every Api-type call uses version 2,
 * and each operation exists as an awaitable and a blocking member that hit the same endpoint.
 * Several function strings differ from the method names ("GetNewest", "GetDetails",
 * "MoveToArchive"), and SendMessageForResult targets the "Laboratory" controller instead of
 * RemoteControllerName. Members returning Task or void drop the typed response they request.
 */
using System;
using System.Threading.Tasks;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Request.Result;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Response.Result;
using fenlaNex.Core.Service.V1.Result;
using JetBrains.Annotations;

namespace fenlaNex.Core.Rest
{
    using Common = fenlaNex.Core.Api.V2.Common;

    /// <inheritdoc />
    [PublicAPI]
    public class RestResult : RestBase, Api.IResult
    {
        //###Do not change the name of this variable. It is used for a call by reflection###
        private const string RemoteControllerName = "Result";

        /// <inheritdoc />
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.ResultInfo result) => await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate",
            new CreateByTemplateRequest { Token = Framework.AuthenticationToken, Result = result });

        /// <inheritdoc />
        public async Task<GetByIdResponse> GetByIdAsync(int id) => await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById",
            new GetByIdRequest { Token = Framework.AuthenticationToken, ResultId = id });

        /// <inheritdoc />
        public async Task<GetListFindResponse> GetListFindAsync(int senderId, int patientId, string laboratoryNumber, DateTime? laboratoryDate, Common.TypeOfResult typeOfResult) =>
            await Framework.CallRestFunctionAsync<GetListFindResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListFind",
                new GetListFindRequest { Token = Framework.AuthenticationToken, SenderId = senderId, PatientId = patientId, LaboratoryNumber = laboratoryNumber, LaboratoryDate = laboratoryDate, TypeOfResult = typeOfResult });

        /// <inheritdoc />
        public async Task<System.Collections.Generic.IList<GetValueTrendResponse>> GetValueTrendAsync(int patientId, string testIdentifier, DateTime? startDate, DateTime? endDate) => await Framework.CallRestFunctionAsync<System.Collections.Generic.IList<GetValueTrendResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetValueTrend",
            new GetValueTrendRequest { Token = Framework.AuthenticationToken, PatientId = patientId, Identifier = testIdentifier, StartDate = startDate, EndDate = endDate });

        /// <inheritdoc />
        public async Task<System.Collections.Generic.IList<GetNewestResultResponse>> GetNewestResultAsync(int daysInPast, string query = "", int? startIndex = null, int? resultCount = null) =>
            await Framework.CallRestFunctionAsync<System.Collections.Generic.IList<GetNewestResultResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetNewest",
                new GetNewestResultRequest { Token = Framework.AuthenticationToken, DaysInPast = daysInPast, Query = query, StartIndex = startIndex, ResultCount = resultCount });

        /// <inheritdoc />
        public async Task<GetResultDetailResponse> GetResultDetailsAsync(int resultId, bool? markAsViewed = null) => await Framework.CallRestFunctionAsync<GetResultDetailResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetDetails",
            new GetResultDetailRequest { Token = Framework.AuthenticationToken, ResultId = resultId, MarkAsViewed = markAsViewed });

        /// <inheritdoc />
        public async Task MoveResultToArchiveAsync(int resultId) => await Framework.CallRestFunctionAsync<MoveResultToArchiveResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "MoveToArchive",
            new MoveResultToArchiveRequest { Token = Framework.AuthenticationToken, ResultId = resultId });

        /// <inheritdoc />
        public async Task AddResultToFavoritesAsync(int resultId) => await Framework.CallRestFunctionAsync<AddResultToFavoriteResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "AddToFavorites",
            new AddResultToFavoriteRequest { Token = Framework.AuthenticationToken, ResultId = resultId });

        /// <inheritdoc />
        public async Task RemoveResultFromFavoritesAsync(int resultId) => await Framework.CallRestFunctionAsync<RemoveResultFromFavoriteResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "RemoveFromFavorites",
            new RemoveResultFromFavoriteRequest { Token = Framework.AuthenticationToken, ResultId = resultId });

        /// <inheritdoc />
        public async Task SendMessageForResultAsync(int resultId, string message, string mail = "", string phone = "", string name = "") => await Framework.CallRestFunctionAsync<SendInquiryResponse>(RemoteImplementationType.Api, 2, "Laboratory", "SendInquiry",
            new SendInquiryRequest { Token = Framework.AuthenticationToken, ResultId = resultId, Message = message, EMail = mail, Phone = phone, Name = name });

        /// <inheritdoc />
        public async Task<GetNotificationInfoResponse> GetNotificationInfoAsync(Common.NotificationInfoMask notificationInfoMask) => await Framework.CallRestFunctionAsync<GetNotificationInfoResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetNotificationInfo",
            new GetNotificationInfoRequest {Token = Framework.AuthenticationToken, NotificationInfo = notificationInfoMask});

        /// <inheritdoc />
        public async Task<GetResultDetailResponseDocument> GetResultDocumentAsync(int documentId) => await Framework.CallRestFunctionAsync<GetResultDetailResponseDocument>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetDocument",
            new GetResultDocumentRequest { Token = Framework.AuthenticationToken, DocumentId = documentId });

        /// <inheritdoc />
        public async Task<System.Collections.Generic.IList<GetNewestResultResponse>> SearchAsync(string query, ResultSearchType searchType, ResultSearchOrderType order, DateTime? startDate, DateTime? endDate, int? startIndex = null, int? resultCount = null, System.Collections.Generic.IEnumerable<Common.ResultFilter> filter = null) =>
            await Framework.CallRestFunctionAsync<System.Collections.Generic.IList<GetNewestResultResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "Search",
                new SearchResultsRequest { Token = Framework.AuthenticationToken, Query = query, SearchType = searchType, Order = order, StartDate = startDate, EndDate = endDate, StartIndex = startIndex, ResultCount = resultCount, Filter = filter });

        /// <inheritdoc />
        public async Task<GetResultCounterResponse> GetResultCounterAsync(ResultCounterMask mask, Common.ResultIndexMode mode = Common.ResultIndexMode.All, DateTime? startDate = null, DateTime? endDate = null, int? patientId = null, string query = null, System.Collections.Generic.IEnumerable<Common.ResultFilter> filter = null, Common.ResultListArea area = Common.ResultListArea.Normal) => await Framework.CallRestFunctionAsync<GetResultCounterResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetResultCounter",
            new GetResultCounterRequest { Token = Framework.AuthenticationToken, ResultCounterMask = mask, Mode = mode, StartDate = startDate, EndDate = endDate, PatientId = patientId, Query = query, Filter = filter, Area = area });

        /// <inheritdoc />
        public async Task<UpdateResponse> UpdateAsync(GetByIdResponse.ResultInfo result) => await Framework.CallRestFunctionAsync<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update",
            new UpdateRequest { Token = Framework.AuthenticationToken, Result = result });

        /// <summary>
        /// Sends the laboratory id and the caller's filter options, unchanged in the Options field,
        /// to the Service version 1 "GetListByLaboratoryId" function. Its blocking twin further
        /// down builds the identical request, so any change to the request shape has to be made in
        /// both places to keep the two forms equivalent.
        /// </summary>
        public async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(int laboratoryId, GetListByLaboratoryIdRequest.FilterOptions filterOptions) => await Framework.CallRestFunctionAsync<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryId",
            new GetListByLaboratoryIdRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, Options = filterOptions });

        /// <inheritdoc />
        public async Task<SetConfirmedByIdResponse> SetConfirmedByIdAsync(int resultId) => await Framework.CallRestFunctionAsync<SetConfirmedByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "SetConfirmedById",
            new SetConfirmedByIdRequest { Token = Framework.AuthenticationToken, ResultId = resultId });

        /// <inheritdoc />
        public async Task<DeleteByIdResponse> DeleteByIdAsync(int resultId) => await Framework.CallRestFunctionAsync<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteById",
            new DeleteByIdRequest { Token = Framework.AuthenticationToken, ResultId = resultId });

        /// <inheritdoc />
        public async Task<SetReadStateByIdResponse> SetReadStateByIdAsync(int[] resultId, bool isRead) => await Framework.CallRestFunctionAsync<SetReadStateByIdResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "SetReadStateById",
            new SetReadStateByIdRequest { Token = Framework.AuthenticationToken, ResultId = resultId, IsRead = isRead });

        /// <inheritdoc />
        public async Task<SetArchivedStateByIdResponse> SetArchivedStateByIdAsync(int[] resultId, bool isArchived) => await Framework.CallRestFunctionAsync<SetArchivedStateByIdResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "SetArchivedStateById",
            new SetArchivedStateByIdRequest { Token = Framework.AuthenticationToken, ResultId = resultId, IsArchived = isArchived });

        /// <inheritdoc />
        public async Task<SetFavoriteStateByIdResponse> SetFavoriteStateByIdAsync(int[] resultId, bool isFavorite) => await Framework.CallRestFunctionAsync<SetFavoriteStateByIdResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "SetFavoriteStateById",
            new SetFavoriteStateByIdRequest { Token = Framework.AuthenticationToken, ResultId = resultId, IsFavorite = isFavorite });

        /// <inheritdoc />
        public async Task<CleanupResponse> CleanupAsync() => await Framework.CallRestFunctionAsync<CleanupResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "Cleanup",
            new CleanupRequest { Token = Framework.AuthenticationToken });

        /// <summary>
        /// Unlike the other members, this one builds no request and sets no token: the caller's
        /// GetByCodeRequest object is sent exactly as given to the Api version 2 "GetByCode"
        /// function. Whatever token the caller placed in it, or left out, is what the remote side
        /// receives. The response type is ImportResultRequestResult rather than a type named after
        /// the function.
        /// </summary>
        public async Task<ImportResultRequestResult> GetByCodeAsync(GetByCodeRequest request) =>
            await Framework.CallRestFunctionAsync<ImportResultRequestResult>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetByCode", request);

        /// <summary>
        /// Sends the whole id array as ResultIds in one Service version 1 request, so a list of,
        /// say, three ids costs one remote call rather than three. The array is placed in the
        /// request as given, with no copying, filtering or removal of duplicates done here.
        /// </summary>
        public async Task<GetListByIdsResponse> GetListByIdsAsync(int[] ids) =>
            await Framework.CallRestFunctionAsync<GetListByIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByIds", new GetListByIdsRequest {Token = Framework.AuthenticationToken, ResultIds = ids});

        /// <summary>
        /// Internal, so only code in this assembly can create this wrapper. The framework given to
        /// RestBase supplies every call and token used above and below. No other state is held, so
        /// all members can be called in any order once an instance exists.
        /// </summary>
        internal RestResult(RestCoreFramework framework) : base(framework)
        {
        }

        /// <inheritdoc />
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.ResultInfo result) => Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate",
            new CreateByTemplateRequest {Token = Framework.AuthenticationToken, Result = result});

        /// <inheritdoc />
        public GetByIdResponse GetById(int id) => Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest {Token = Framework.AuthenticationToken, ResultId = id});

        /// <inheritdoc />
        public GetListFindResponse GetListFind(int senderId, int patientId, string laboratoryNumber, DateTime? laboratoryDate, Common.TypeOfResult typeOfResult) =>
            Framework.CallRestFunction<GetListFindResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListFind",
                new GetListFindRequest {Token = Framework.AuthenticationToken, SenderId = senderId, PatientId = patientId, LaboratoryNumber = laboratoryNumber, LaboratoryDate = laboratoryDate, TypeOfResult = typeOfResult});

        /// <inheritdoc />
        public System.Collections.Generic.IList<GetValueTrendResponse> GetValueTrend(int patientId, string testIdentifier, DateTime? startDate, DateTime? endDate) => Framework.CallRestFunction<System.Collections.Generic.IList<GetValueTrendResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetValueTrend",
            new GetValueTrendRequest {Token = Framework.AuthenticationToken, PatientId = patientId, Identifier = testIdentifier, StartDate = startDate, EndDate = endDate});

        /// <inheritdoc />
        public System.Collections.Generic.IList<GetNewestResultResponse> GetNewestResult(int daysInPast, string query = "", int? startIndex = null, int? resultCount = null) =>
            Framework.CallRestFunction<System.Collections.Generic.IList<GetNewestResultResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetNewest",
                new GetNewestResultRequest {Token = Framework.AuthenticationToken, DaysInPast = daysInPast, Query = query, StartIndex = startIndex, ResultCount = resultCount});

        /// <inheritdoc />
        public GetResultDetailResponse GetResultDetails(int resultId, bool? markAsViewed = null) => Framework.CallRestFunction<GetResultDetailResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetDetails",
            new GetResultDetailRequest {Token = Framework.AuthenticationToken, ResultId = resultId, MarkAsViewed = markAsViewed});

        /// <inheritdoc />
        public void MoveResultToArchive(int resultId) => Framework.CallRestFunction<MoveResultToArchiveResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "MoveToArchive",
            new MoveResultToArchiveRequest {Token = Framework.AuthenticationToken, ResultId = resultId});

        /// <inheritdoc />
        public void AddResultToFavorites(int resultId) => Framework.CallRestFunction<AddResultToFavoriteResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "AddToFavorites",
            new AddResultToFavoriteRequest {Token = Framework.AuthenticationToken, ResultId = resultId});

        /// <inheritdoc />
        public void RemoveResultFromFavorites(int resultId) => Framework.CallRestFunction<RemoveResultFromFavoriteResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "RemoveFromFavorites",
            new RemoveResultFromFavoriteRequest {Token = Framework.AuthenticationToken, ResultId = resultId});

        /// <inheritdoc />
        public void SendMessageForResult(int resultId, string message, string mail = "", string phone = "", string name = "") => Framework.CallRestFunction<SendInquiryResponse>(RemoteImplementationType.Api, 2, "Laboratory", "SendInquiry",
            new SendInquiryRequest {Token = Framework.AuthenticationToken, ResultId = resultId, Message = message, EMail = mail, Phone = phone, Name = name});

        /// <inheritdoc />
        public GetNotificationInfoResponse GetNotificationInfo(Common.NotificationInfoMask notificationInfoMask) => Framework.CallRestFunction<GetNotificationInfoResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetNotificationInfo",
            new GetNotificationInfoRequest{Token = Framework.AuthenticationToken, NotificationInfo = notificationInfoMask});

        /// <inheritdoc />
        public GetResultDetailResponseDocument GetResultDocument(int documentId) => Framework.CallRestFunction<GetResultDetailResponseDocument>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetDocument",
            new GetResultDocumentRequest {Token = Framework.AuthenticationToken, DocumentId = documentId});

        /// <inheritdoc />
        public System.Collections.Generic.IList<GetNewestResultResponse> Search(string query, ResultSearchType searchType, ResultSearchOrderType order, DateTime? startDate, DateTime? endDate, int? startIndex = null, int? resultCount = null, System.Collections.Generic.IEnumerable<Common.ResultFilter> Filter = null) =>
            Framework.CallRestFunction<System.Collections.Generic.IList<GetNewestResultResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "Search",
                new SearchResultsRequest {Token = Framework.AuthenticationToken, Query = query, SearchType = searchType, Order = order, StartDate = startDate, EndDate = endDate, StartIndex = startIndex, ResultCount = resultCount, Filter = Filter});

        /// <inheritdoc />
        public GetResultCounterResponse GetResultCounter(ResultCounterMask mask, Common.ResultIndexMode mode = Common.ResultIndexMode.All, DateTime? startDate = null, DateTime? endDate = null, int? patientId = null, string query = null, System.Collections.Generic.IEnumerable<Common.ResultFilter> filter = null, Common.ResultListArea area = Common.ResultListArea.Normal, int[] patientIds = null) => Framework.CallRestFunction<GetResultCounterResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetResultCounter",
            new GetResultCounterRequest{Token = Framework.AuthenticationToken, ResultCounterMask = mask, Mode = mode, StartDate = startDate, EndDate = endDate, PatientId = patientId, PatientIds = patientIds, Query = query, Filter = filter, Area = area});

        /// <inheritdoc />
        public UpdateResponse Update(GetByIdResponse.ResultInfo result) => Framework.CallRestFunction<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update",
            new UpdateRequest {Token = Framework.AuthenticationToken, Result = result});

        /// <inheritdoc />
        public GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId, GetListByLaboratoryIdRequest.FilterOptions filterOptions) => Framework.CallRestFunction<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryId",
            new GetListByLaboratoryIdRequest {Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, Options = filterOptions});

        /// <inheritdoc />
        public SetConfirmedByIdResponse SetConfirmedById(int resultId) => Framework.CallRestFunction<SetConfirmedByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "SetConfirmedById",
            new SetConfirmedByIdRequest {Token = Framework.AuthenticationToken, ResultId = resultId});

        /// <inheritdoc />
        public DeleteByIdResponse DeleteById(int resultId) => Framework.CallRestFunction<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteById",
            new DeleteByIdRequest {Token = Framework.AuthenticationToken, ResultId = resultId});

        /// <inheritdoc />
        public SetReadStateByIdResponse SetReadStateById(int[] resultId, bool isRead) => Framework.CallRestFunction<SetReadStateByIdResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "SetReadStateById",
            new SetReadStateByIdRequest {Token = Framework.AuthenticationToken, ResultId = resultId, IsRead = isRead});

        /// <inheritdoc />
        public SetArchivedStateByIdResponse SetArchivedStateById(int[] resultId, bool isArchived) => Framework.CallRestFunction<SetArchivedStateByIdResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "SetArchivedStateById",
            new SetArchivedStateByIdRequest {Token = Framework.AuthenticationToken, ResultId = resultId, IsArchived = isArchived});

        /// <inheritdoc />
        public SetFavoriteStateByIdResponse SetFavoriteStateById(int[] resultId, bool isFavorite) => Framework.CallRestFunction<SetFavoriteStateByIdResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "SetFavoriteStateById",
            new SetFavoriteStateByIdRequest {Token = Framework.AuthenticationToken, ResultId = resultId, IsFavorite = isFavorite});

        /// <inheritdoc />
        public CleanupResponse Cleanup() => Framework.CallRestFunction<CleanupResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "Cleanup",
            new CleanupRequest {Token = Framework.AuthenticationToken});

        /// <summary>
        /// Blocking counterpart of GetByCodeAsync, with the same behaviour. The caller-built
        /// request goes out untouched to the Api version 2 "GetByCode" function, with no token
        /// stamped on it here.
        /// </summary>
        public ImportResultRequestResult GetByCode(GetByCodeRequest request) =>
            Framework.CallRestFunction<ImportResultRequestResult>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetByCode", request);

        /// <summary>
        /// Blocking counterpart of GetListByIdsAsync. It sends the ids array unchanged as ResultIds
        /// in a single Service version 1 request to "GetListByIds" and returns the typed response
        /// from the framework.
        /// </summary>
        public GetListByIdsResponse GetListByIds(int[] ids) =>
            Framework.CallRestFunction<GetListByIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByIds", new GetListByIdsRequest {Token = Framework.AuthenticationToken, ResultIds = ids});
    }
}
