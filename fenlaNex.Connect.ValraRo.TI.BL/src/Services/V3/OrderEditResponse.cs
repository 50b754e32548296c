namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderEditResponse 
    {
        [Newtonsoft.Json.JsonProperty("IsSingleOrder", Required = Newtonsoft.Json.Required.Always)]
        public bool IsSingleOrder { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Client", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderClient Client { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Doctor", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderDoctor Doctor { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AvailableForms", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderForm> AvailableForms { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Orders", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderGetResponse> Orders { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AdditionalOrderRequests", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderBlockItem> AdditionalOrderRequests { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AvailableExclusionNumbers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SelectListItem> AvailableExclusionNumbers { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ExclusionNumberDescriptions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderExclusionNumberDescription> ExclusionNumberDescriptions { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RequiredFields", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderRequiredField> RequiredFields { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AvailableComplexServices", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderComplexService> AvailableComplexServices { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SaveUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SaveUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ApproveUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ApproveUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PrePrintUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrePrintUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CancelUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CancelUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ShoppingCartUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ShoppingCartUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OrderHasPrintedDocumentsUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OrderHasPrintedDocumentsUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("LoadRecentOrderUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LoadRecentOrderUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DeleteAndRedirectToExistingOrderUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DeleteAndRedirectToExistingOrderUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DashboardNews", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderDashboardNews> DashboardNews { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AllowPrintDocumentsBeforeFinalized", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? AllowPrintDocumentsBeforeFinalized { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AllowPrintLabelsBeforeFinalized", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? AllowPrintLabelsBeforeFinalized { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AlreadyPrePrintedDocuments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? AlreadyPrePrintedDocuments { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AllowPrintCostEstimate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? AllowPrintCostEstimate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CostEstimateCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CostEstimateCount { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AdditionalFields", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderAdditionalField> AdditionalFields { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ClientAdditionalFieldIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<int> ClientAdditionalFieldIds { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PathoValuesFromLastResult", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderPathoValuesFromLastResult PathoValuesFromLastResult { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ManualOrderNumberAllocationUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ManualOrderNumberAllocationUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Microbiology", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderMicrobiology Microbiology { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PrintOfferUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrintOfferUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DashboardHashcode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DashboardHashcode { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SaveFavoriteBlocksUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SaveFavoriteBlocksUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DashboardSenderProfiles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderBlockItem> DashboardSenderProfiles { get; set; }
    
        [Newtonsoft.Json.JsonProperty("GetAvailableHzVContractsUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GetAvailableHzVContractsUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FocusAdditionalFields", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? FocusAdditionalFields { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RestoreOrderUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RestoreOrderUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AvailableAccountTypes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SelectListItem> AvailableAccountTypes { get; set; }
    }
    
}
