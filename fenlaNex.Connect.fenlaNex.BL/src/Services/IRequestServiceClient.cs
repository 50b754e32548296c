namespace fenlaNex.Connect.fenlaNex.BL.Services {
    using System.Threading;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IRequestServiceClient
    {
        Task<RequestServiceResponse<RequestGetListResponse>> GetListAsync(int laboratoryId, string searchString = null, int? currentPage = null, int? itemsPerPage = null, string languageCode = null, CancellationToken cancellationToken = default);

        Task<RequestServiceResponse<RequestGetResponse>> GetAsync(int id, string languageCode, CancellationToken cancellationToken = default);
    }
}
