namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IHospitalOrderServiceClient
    {
        /// <summary>
        /// Returns the state of the given paginator order.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderStateResponse>> StateAsync(string orderId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Creates and saves an export order notification.
        /// </summary>
        /// <param name="labOrderId">DB identifier of the laboratory order.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse> SaveExportOrderNotificationDocumentAsync(int labOrderId, HospitalSaveExportOrderNotificationDocumentRequest request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Type 1 document (notification over positive result).
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<byte[]>> GetDocumentAsync(int orderId, int laboratoryOrderId, int orderItemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Creates a new order with request.
        /// </summary>
        /// <param name="visitNumber">The visit number if given.</param>
        /// <param name="patientId">The Patient ID if given.</param>
        /// <param name="senderIdentifier">The sender identifier if given.</param>
        /// <param name="doctorIdentifier">The doctor identifier if given.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<OrderPrepareResponse>> PrepareAsync(string visitNumber = null, string patientId = null, string kisIdent = null, string senderIdentifier = null, string doctorIdentifier = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Get the multiple order by DialysisGuid.
        /// </summary>
        /// <param name="dialysisGuid">The dialysis guid.</param>
        /// <param name="clientId">The client id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderSummaryResponse>> GetMultipleAsync(string dialysisGuid, int? clientId = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Gets the given order by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderSummaryResponse>> GetAsync(int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Edits rhe multiple order by dialysisGuid.
        /// </summary>
        /// <param name="dialysisGuid">The dialysis guid.</param>
        /// <param name="clientId">The client id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderEditResponse>> EditMultipleAsync(string dialysisGuid, int? clientId = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Edits the order by id.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderEditResponse>> EditAsync(int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Gets the form names by the forms ids.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderEditResponse>> GetFormNamesByIdAsync(System.Collections.Generic.IEnumerable<int> formIds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Gets the sending forms for an order id
        /// </summary>
        /// <param name="orderIds">The order ids ordered by number of items.</param>
        /// <param name="withMibiForm">Indicates if the form for US microbiology is needed in response.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderGetFormsResponse>> GetFormsAsync(int clientId, System.Collections.Generic.IEnumerable<int> orderIds, bool withMibiForm, System.Collections.Generic.IEnumerable<int> mibiCustomFormBlockIds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Loads the recent path. data for the selected patient
        /// </summary>
        /// <param name="patientId">The patient id.</param>
        /// <param name="clientId">The client id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderRecentResult>> GetRecentResultAsync(int patientId, int clientId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Toggle collapse state of the last result.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse> TogglePathoValueLastResultCollapseAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Saves the favorite blocks.
        /// </summary>
        /// <param name="clientId">The client Id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse> SaveFavoriteBlocksAsync(int clientId, HospitalSaveFavoriteBlocks model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Cancels the specified order with the giver order id.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse> CancelAsync(int orderId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Cancels the multiple order.
        /// </summary>
        /// <param name="multipleOrderGuid">The order identifier.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse> CancelMultipleAsync(string multipleOrderGuid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Calculates the shopping cart for the DRG invoice.
        /// </summary>
        /// <param name="hospitalOrder">The order request.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderShoppingCartResponse>> CalculateShoppingCartAsync(HospitalOrderGetResponse hospitalOrder, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Gets the material summary for the order.
        /// </summary>
        /// <param name="hospitalOrder">The order request.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<System.Collections.Generic.ICollection<HospitalOrderMaterialSummaryResponse>>> GetMaterialSummaryAsync(HospitalOrderGetResponse hospitalOrder, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Gets the available HZV contracts.
        /// </summary>
        /// <param name="hospitalOrder">The order request.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderAvailableHzVContracts>> GetAvailableHzvContractsAsync(HospitalOrderGetResponse hospitalOrder, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Save the order to the given laboratory client.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderGetResponse>> SaveAsync(HospitalSaveOrder request, int clientId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Approves the specified order id.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <param name="reprintAllDocuments">Determines whether all documents have to be reprinted or the original ones.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderGetResponse>> ApproveAsync(int orderId, bool? reprintAllDocuments = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Pre Prints the specified order id.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <param name="reprintAllDocuments">Determines whether all documents have to be reprinted or the original ones.</param>
        /// <param name="orderAction">The action on which the order id should be handled.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderGetResponse>> PrePrintAsync(int orderId, bool? reprintAllDocuments = null, OrderAction2? orderAction = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Check if document exists in order.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderGetResponse>> OrderHasPrintedDocumentsAsync(HospitalPrePrintOrder hospitalPrePrintOrder, int clientId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Loads a recent order.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalOrderGetResponse>> LoadRecentOrderAsync(HospitalLoadRecentOrder request, int clientId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Deletes the current order and redirects to the recent order without saving.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse> DeleteAndRedirectToExistingOrderAsync(HospitalDeleteAndRedirectToExistingOrder request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Update the microbiology profile and print new document.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse> UpdateMicrobiologyProfileAsync(HospitalUpdateMicrobiologyProfile request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Gets the prices for microbiology agreements.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse> GetMicrobiologyPricesAsync(HospitalGetMicrobiologyPrices request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Prints and saves the offer.
        /// </summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse> PrintOfferAsync(HospitalPrintOffer request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Generates the order numbers for the order of the given laboratory client.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalGenerateOrderNumberResponse>> GenerateOrderNumbersAsync(HospitalSaveOrder request, int clientId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Restores the single order.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalGenerateOrderNumberResponse>> RestoreAsync(int orderId, int clientId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    
        /// <summary>
        /// Restores the multiple order.
        /// </summary>
        /// <param name="multipleOrderGuid">The order identifier.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<HospitalOrderServiceResponse<HospitalGenerateOrderNumberResponse>> RestoreMultipleAsync(string multipleOrderGuid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    }
}
