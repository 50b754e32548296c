namespace fenlaNex.Connect.fenlaNex.BL.Services {
    using System.Threading;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum IOrderRequestBillingInformation
    {

        [System.Runtime.Serialization.EnumMember(Value = @"GkvLaboratorySpecialist")]
        GkvLaboratorySpecialist = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"GkvCollaborativeLaboratory")]
        GkvCollaborativeLaboratory = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"PkvLaboratorySpecialist")]
        PkvLaboratorySpecialist = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"PkvCollaborativeLaboratory")]
        PkvCollaborativeLaboratory = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"SelectiveContract")]
        SelectiveContract = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"Igel")]
        Igel = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"OtherCostTakeover")]
        OtherCostTakeover = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"Asv")]
        Asv = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"GkvLaboratorySpecialistPreventive")]
        GkvLaboratorySpecialistPreventive = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"GkvCollaborativeLaboratoryPreventive")]
        GkvCollaborativeLaboratoryPreventive = 9,

        [System.Runtime.Serialization.EnumMember(Value = @"NoAllocation")]
        NoAllocation = 10,

        [System.Runtime.Serialization.EnumMember(Value = @"Cancelled")]
        Cancelled = 11
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IOrderServiceClient
    {
        Task<OrderServiceResponse<SetCancellationStopResponse>> SetCancellationStopAsync(SetCancellationStopRequest request, CancellationToken cancellationToken = default);
        
        Task<OrderServiceResponse<OrderPrepareResponse>> PrepareExternalAsync(OrderPrepareRequest request, CancellationToken cancellationToken = default);
        Task<OrderServiceResponse<OrderPrepareResponse>> PrepareAsync(OrderPrepareRequest request, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderStateResponse>> StateAsync(string orderId, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse> SaveExportOrderNotificationDocumentAsync(int labOrderId, SaveExportOrderNotificationDocumentRequest request, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<byte[]>> GetDocumentAsync(int orderId, int laboratoryOrderId, int orderItemId, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse> RemoveBlockSendingAsync(int orderId, CancellationToken cancellationToken = default);
        
        Task<OrderServiceResponse<OrderSummaryResponse>> GetMultipleAsync(string dialysisGuid, int? clientId = null, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderSummaryResponse>> GetAsync(int id, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderEditResponse>> EditMultipleAsync(string dialysisGuid, int? clientId = null, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderEditResponse>> EditAsync(int id, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderEditResponse>> GetFormNamesByIdAsync(System.Collections.Generic.IEnumerable<int> formIds, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderGetFormsResponse>> GetFormsAsync(int clientId, System.Collections.Generic.IEnumerable<int> orderIds, bool withMibiForm, System.Collections.Generic.IEnumerable<int> mibiCustomFormBlockIds, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderRecentResult>> GetRecentResultAsync(int patientId, int clientId, CancellationToken cancellationToken = default);
        
        Task<OrderServiceResponse> TogglePathoValueLastResultCollapseAsync(CancellationToken cancellationToken = default);

        Task<OrderServiceResponse> SaveFavoriteBlocksAsync(int clientId, SaveFavoriteBlocks model, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse> CancelAsync(int orderId, CancellationToken cancellationToken = default);
        
        Task<OrderServiceResponse> CancelMultipleAsync(string multipleOrderGuid, CancellationToken cancellationToken = default);
        
        Task<OrderServiceResponse<OrderShoppingCartResponse>> CalculateShoppingCartAsync(OrderGetResponse order, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<System.Collections.Generic.ICollection<OrderMaterialSummaryResponse>>> GetMaterialSummaryAsync(OrderGetResponse order, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderAvailableHzVContracts>> GetAvailableHzvContractsAsync(OrderGetResponse order, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderGetResponse>> SaveAsync(SaveOrder request, int clientId, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderGetResponse>> ApproveAsync(int orderId, bool? reprintAllDocuments = null, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderGetResponse>> PrePrintAsync(int orderId, bool? reprintAllDocuments = null, OrderAction? orderAction = null, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderGetResponse>> OrderHasPrintedDocumentsAsync(PrePrintOrder prePrintOrder, int clientId, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<OrderGetResponse>> LoadRecentOrderAsync(LoadRecentOrder request, int clientId, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse> DeleteAndRedirectToExistingOrderAsync(DeleteAndRedirectToExistingOrder request, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse> UpdateMicrobiologyProfileAsync(UpdateMicrobiologyProfile request, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse> GetMicrobiologyPricesAsync(GetMicrobiologyPrices request, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse> PrintOfferAsync(PrintOffer request, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<GenerateOrderNumberResponse>> GenerateOrderNumbersAsync(SaveOrder request, int clientId, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<GenerateOrderNumberResponse>> RestoreAsync(int orderId, int clientId, CancellationToken cancellationToken = default);

        Task<OrderServiceResponse<GenerateOrderNumberResponse>> RestoreMultipleAsync(string multipleOrderGuid, CancellationToken cancellationToken = default);

    }
}
