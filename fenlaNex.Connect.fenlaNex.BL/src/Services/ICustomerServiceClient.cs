namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface ICustomerServiceClient
    {
        /// <summary>
        /// Load paginated customer list.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<CustomerServiceResponse<CustomerGetListResponse>> GetListAsync(CustomerGetListFilterModel filterModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Get customer data.
        /// </summary>
        /// <param name="id">The id of the customer</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<CustomerServiceResponse<CustomerGetResponse>> GetAsync(int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Update a customer
        /// </summary>
        /// <param name="id">The customer id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<CustomerServiceResponse> UpdateAsync(int id, CustomerUpdateRequest request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    }

}
