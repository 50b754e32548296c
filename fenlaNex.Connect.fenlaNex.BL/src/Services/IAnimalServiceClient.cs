namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IAnimalServiceClient
    {
        /// <summary>
        /// Create an animal.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <param name="animalSpeciesId">The animal species id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AnimalServiceResponse> CreateAsync(int customerId, int animalSpeciesId, AnimalCreateRequest request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Get an animal.
        /// </summary>
        /// <param name="id">The id of the animal</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AnimalServiceResponse<AnimalGetResponse>> GetAsync(int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Update an animal.
        /// </summary>
        /// <param name="id">The id of the animal.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AnimalServiceResponse> UpdateAsync(int id, AnimalUpdateRequest request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Load animal list for customer.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AnimalServiceResponse<GetAnimalsForCustomerListResponse>> GetListForCustomerAsync(int customerId, GetAnimalsForCustomerListFilterModel filterModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    }

}
