namespace fenlaNex.Connect.fenlaNex.BL.Services {
    using System.Threading;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IScreeningServiceClient
    {
        
        Task<ScreeningServiceResponse> CreateScreeningOrderAsync(string customerNo, string screeningKey, ScreeningPrepareItem screeningPrepareItem, CancellationToken cancellationToken = default);

        Task<ScreeningServiceResponse> UpdateScreeningOrderAsync(string processIdentifier, ScreeningPrepareItem screeningPrepareItem, CancellationToken cancellationToken = default);
        
        Task<ScreeningServiceResponse> DeleteScreeningOrderAsync(string processIdentifier, CancellationToken cancellationToken = default);

    }

}
