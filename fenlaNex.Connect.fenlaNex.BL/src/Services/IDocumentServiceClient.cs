namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IDocumentServiceClient
    {
        /// <summary>
        /// Gets printable document types by user roles
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DocumentServiceResponse<System.Collections.Generic.ICollection<DocumentType>>> GetTypesAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Marks given unique document identifier as printed.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DocumentServiceResponse> MarkAsPrintedAsync(object uniqueDocumentId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Gets a list with all SOLDAVIA documents which weren't signed by the users selected in the print job configuration.
        /// </summary>
        /// <param name="doctorIds">The IDs of the selected doctors.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DocumentServiceResponse<PrintedDocumentListResponse>> GetUnsignedSoldaviaDocumentListForDoctorsAsync(System.Collections.Generic.IEnumerable<int> doctorIds, int? currentPage = null, int? itemsPerPage = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    }

}
