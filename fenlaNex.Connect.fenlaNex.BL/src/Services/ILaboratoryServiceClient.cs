namespace fenlaNex.Connect.fenlaNex.BL.Services {
    using System.Threading;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface ILaboratoryServiceClient
    {
        Task<LaboratoryServiceResponse<LaboratoryGetListResponse>> GetListAsync(int? currentPage = null, int? itemsPerPage = null, SortColumn3? sortColumn = null, SortDirection3? sortDirection = null, CancellationToken cancellationToken = default);

        Task<LaboratoryServiceResponse<LaboratoryGetResponse>> GetAsync(int id, CancellationToken cancellationToken = default);

        Task<LaboratoryServiceResponse> SendMessageAsync(LaboratorySendMessageRequest request, CancellationToken cancellationToken = default);

        Task<LaboratoryServiceResponse<LaboratoryGetMessageListResponse>> GetMessageListAsync(int laboratoryId, int? resultId = null, CancellationToken cancellationToken = default);

        Task<LaboratoryServiceResponse<LaboratoryGetMessageListResponse>> GetMessageAsync(int id, CancellationToken cancellationToken = default);

    }
}
