namespace fenlaNex.Connect.fenlaNex.BL.Services {
    using System.Threading;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IPatientServiceClient
    {
        Task<PatientServiceResponse<PatientGetResponse>> GetAsync(int id, CancellationToken cancellationToken = default);

        Task<PatientServiceResponse> DeleteAsync(int id, CancellationToken cancellationToken = default);

        Task<PatientServiceResponse> UpdateAsync(int id, UpdatePatientRequest request, CancellationToken cancellationToken = default);

        Task<PatientServiceResponse<PatientGetListResponse>> GetListAsync(int? currentPage = null, int? itemsPerPage = null, PatientSortDirection? patientSortDirection = null, PatientSortColumn? patientSortColumn = null, string patientSearchQuery = null, string senderSearchQuery = null, System.DateTimeOffset? birthDateFrom = null, System.DateTimeOffset? birthDateUntil = null, System.DateTimeOffset? creationDateFrom = null, System.DateTimeOffset? creationDateUntil = null, System.Collections.Generic.IEnumerable<int> senderIds = null, CancellationToken cancellationToken = default);

        Task<PatientServiceResponse> CreateAsync(CreatePatientRequest request, CancellationToken cancellationToken = default);
    }
}
