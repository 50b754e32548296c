namespace fenlaNex.Connect.fenlaNex.BL.Services {
    using System.Threading;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IVeterinaryOrderServiceClient
    {
        Task<VeterinaryOrderServiceResponse<VeterinaryOrderEditSummaryResponse>> GetAsync(int veterinaryOrderId, CancellationToken cancellationToken = default);
        
        Task<VeterinaryOrderServiceResponse> SaveAsync(int veterinaryOrderId, VeterinaryOrderEditRequest request, CancellationToken cancellationToken = default);

        Task<VeterinaryOrderServiceResponse<VeterinaryOrderEditResponse>> EditAsync(int veterinaryOrderId, CancellationToken cancellationToken = default);
        
        Task<VeterinaryOrderServiceResponse> PrepareAsync(PrepareVeterinaryOrderCollection request, CancellationToken cancellationToken = default);
        
        Task<VeterinaryOrderServiceResponse> PrepareForCustomerAsync(int customerId, PrepareVeterinaryOrderCollection request, CancellationToken cancellationToken = default);

        Task<VeterinaryOrderServiceResponse> ApproveAsync(int veterinaryOrderId, VeterinaryOrderEditRequest request, CancellationToken cancellationToken = default);
    }
}
