namespace fenlaNex.Connect.fenlaNex.BL.Services {
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IResultServiceClient
    {
        Task<ResultServiceResponse<GetResultsResponse>> GetListAsync(
            DateTimeOffset? startDate = null,
            DateTimeOffset? endDate = null,
            string query = null,
            ResultCategory? resultCategory = null,
            System.Collections.Generic.IEnumerable<Anonymous> resultTypes = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            Area? area = null,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            int? currentPage = null,
            int? itemsPerPage = null,
            SortColumn? sortColumn = null,
            SortDirection? sortDirection = null,
            string senderQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            string kisVisitNumberQuery = null,
            CancellationToken cancellationToken = default
        );

        Task<ResultServiceResponse<GetResultResponse>> GetAsync(int resultId, bool? markAsRead = null, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse<GetResultCounterResponse>> GetCounterAsync(
            DateTimeOffset? startDateTime = null,
            DateTimeOffset? endDateTime = null,
            Area2? area = null,
            string searchQuery = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            ResultCategory2? resultCategory = null,
            System.Collections.Generic.IEnumerable<Anonymous2> resultTypes = null,
            string senderQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            string kisVisitNumberQuery = null,
            CancellationToken cancellationToken = default
        );

        Task<ResultServiceResponse<GetCumulativeValuesResponse>> GetCumulativeValuesAsync(int resultId, int resultDataId, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse<GetCumulativeResultsResponse>> GetCumulativeResultsAsync(int resultId, DateTimeOffset? startDateTime = null, DateTimeOffset? endDateTime = null, System.Collections.Generic.IEnumerable<string> requestIdents = null, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse<System.Collections.Generic.ICollection<GetCumulativeResultsSection>>> GetCumulativeResultSectionsAsync(int resultId, System.Collections.Generic.IEnumerable<string> analytIdents = null, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse<ResultGetDocument>> GetDocumentAsync(int resultId, string documentId, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse<ResultGetDocumentsByResultId>> GetResultDocumentsByResultIdAsync(int resultId, CancellationToken cancellationToken = default);

        Task<FileResponse> DownloadDocumentAsync(int resultId, string documentId, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> DeleteAllWithFilterAsync(
            System.DateTimeOffset? startDate = null,
            System.DateTimeOffset? endDate = null,
            string query = null,
            ResultCategory3? resultCategory = null,
            System.Collections.Generic.IEnumerable<Anonymous3> resultTypes = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            Area3? area = null,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            string senderQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            CancellationToken cancellationToken = default);

        Task<ResultServiceResponse<System.Collections.Generic.ICollection<int>>> GetResultIdsWithFilterAsync(
            int userId,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            string senderQuery = null,
            CategoryFilter? categoryFilter = null,
            System.Collections.Generic.IEnumerable<Anonymous4> resultTypes = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            System.DateTimeOffset? startDateTime = null,
            System.DateTimeOffset? endDateTime = null,
            string searchQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            Area4? area = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsReadWithFilterAsync(
            System.DateTimeOffset? startDate = null,
            System.DateTimeOffset? endDate = null,
            string query = null,
            ResultCategory4? resultCategory = null,
            System.Collections.Generic.IEnumerable<Anonymous5> resultTypes = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            Area5? area = null,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            string senderQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsReadAsync(System.Collections.Generic.IEnumerable<int> resultIds, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsUnreadWithFilterAsync(
            System.DateTimeOffset? startDate = null,
            System.DateTimeOffset? endDate = null,
            string query = null,
            ResultCategory5? resultCategory = null,
            System.Collections.Generic.IEnumerable<Anonymous6> resultTypes = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            Area6? area = null,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            string senderQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsUnreadAsync(System.Collections.Generic.IEnumerable<int> resultIds, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsFavoriteWithFilterAsync(
            System.DateTimeOffset? startDate = null,
            System.DateTimeOffset? endDate = null,
            string query = null,
            ResultCategory6? resultCategory = null,
            System.Collections.Generic.IEnumerable<Anonymous7> resultTypes = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            Area7? area = null,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            string senderQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsFavoriteAsync(System.Collections.Generic.IEnumerable<int> resultIds, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsNotFavoriteWithFilterAsync(
            System.DateTimeOffset? startDate = null,
            System.DateTimeOffset? endDate = null,
            string query = null,
            ResultCategory7? resultCategory = null,
            System.Collections.Generic.IEnumerable<Anonymous8> resultTypes = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            Area8? area = null,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            string senderQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsNotFavoriteAsync(System.Collections.Generic.IEnumerable<int> resultIds, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsArchivedWithFilterAsync(
            System.DateTimeOffset? startDate = null,
            System.DateTimeOffset? endDate = null,
            string query = null,
            ResultCategory8? resultCategory = null,
            System.Collections.Generic.IEnumerable<Anonymous9> resultTypes = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            Area9? area = null,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            string senderQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsArchivedAsync(System.Collections.Generic.IEnumerable<int> resultIds, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsNotArchivedWithFilterAsync(
            System.DateTimeOffset? startDate = null,
            System.DateTimeOffset? endDate = null,
            string query = null,
            ResultCategory9? resultCategory = null,
            System.Collections.Generic.IEnumerable<Anonymous10> resultTypes = null,
            System.Collections.Generic.IEnumerable<int> patientIds = null,
            Area10? area = null,
            System.Collections.Generic.IEnumerable<int> senderIds = null,
            string senderQuery = null,
            System.Collections.Generic.IEnumerable<string> materialIdents = null,
            string materialQuery = null,
            System.Collections.Generic.IEnumerable<string> testIdents = null,
            string testQuery = null,
            System.Collections.Generic.IEnumerable<int> laboratoryIds = null,
            System.Collections.Generic.IEnumerable<int> doctorIds = null,
            CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsNotArchivedAsync(System.Collections.Generic.IEnumerable<int> resultIds, CancellationToken cancellationToken = default);

        Task<ResultServiceResponse> MarkAsConfirmedAsync(int resultId, CancellationToken cancellationToken = default);
        
        Task<ResultServiceResponse<GetResultUserFiltersResponse>> UserFiltersAsync(CancellationToken cancellationToken = default);
    }

}
