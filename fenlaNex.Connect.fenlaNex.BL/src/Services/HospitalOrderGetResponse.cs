namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HospitalOrderGetResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("IsHpmConnectConfigured", Required=Newtonsoft.Json.Required.Always)]
        public bool IsHpmConnectConfigured { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("InitialTypeOfTreatment", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseInitialTypeOfTreatment InitialTypeOfTreatment { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ExistingOrderForHint", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public HospitalOrderExistingOrderForHintInfo ExistingOrderForHint { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("RemovedFormNames", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> RemovedFormNames { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("KisVisitNumber", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KisVisitNumber { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("KisPatientId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KisPatientId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required=Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OrderGuid", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OrderGuid { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Patient", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public HospitalOrderPatient Patient { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("CorrectionMessages", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> CorrectionMessages { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("CommonMessages", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<CommonMessageInfo> CommonMessages { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Errors", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderFieldErrors> Errors { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SelectedRequests", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderSelectedRequest> SelectedRequests { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ManuallyDeletedSettlementTypes", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore, ItemConverterType=typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Collections.Generic.ICollection<ManuallyDeletedSettlementTypes4> ManuallyDeletedSettlementTypes { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("AdditionalMaterials", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderAdditionalMaterial> AdditionalMaterials { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ManuallyDeletedCollectiveInvoiceTypes", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<int> ManuallyDeletedCollectiveInvoiceTypes { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Freetexts", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderFreetext> Freetexts { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("CurrentStatus", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseCurrentStatus CurrentStatus { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OrderUsesManualHzvCheck", Required=Newtonsoft.Json.Required.Always)]
        public bool OrderUsesManualHzvCheck { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsValid", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsValid { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("TypeOfAccount", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseTypeOfAccount TypeOfAccount { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("FeeRegulations", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseFeeRegulations? FeeRegulations { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Insurance", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public HospitalOrderInsurance Insurance { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("InsurantNumber", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InsurantNumber { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("InsurantIdent", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InsurantIdent { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("BillingVknr", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BillingVknr { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("KindOfInsurance", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseKindOfInsurance KindOfInsurance { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Wop", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Wop { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("PrivateTariff", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponsePrivateTariff PrivateTariff { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SktAdditionalInfo", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SktAdditionalInfo { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("DmpIdentifier", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseDmpIdentifier DmpIdentifier { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SpecialPersonGroup", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseSpecialPersonGroup? SpecialPersonGroup { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("InvoiceRecipient", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public HospitalOrderInvoiceRecipient InvoiceRecipient { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsEmergency", Required=Newtonsoft.Json.Required.Always)]
        public bool IsEmergency { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsHurried", Required=Newtonsoft.Json.Required.Always)]
        public bool IsHurried { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("HurriedPhone", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HurriedPhone { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("HurriedFax", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HurriedFax { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("TakingDateTime", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TakingDateTime { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ServiceQuarter", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? ServiceQuarter { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("TypeOfTreatment", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseTypeOfTreatment TypeOfTreatment { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ExclusionNumberId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ExclusionNumberId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Diagnosis", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Diagnosis { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("InternalNote", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InternalNote { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsTransferred", Required=Newtonsoft.Json.Required.Always)]
        public bool IsTransferred { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("FirstInducer", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public HospitalOrderFirstInducer FirstInducer { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsAccident", Required=Newtonsoft.Json.Required.Always)]
        public bool IsAccident { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsInfection", Required=Newtonsoft.Json.Required.Always)]
        public bool IsInfection { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsSgb116b", Required=Newtonsoft.Json.Required.Always)]
        public bool IsSgb116b { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsSgb16", Required=Newtonsoft.Json.Required.Always)]
        public bool IsSgb16 { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsSgb14", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsSgb14 { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ResultAndMedication", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ResultAndMedication { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("AdditionalRecipients", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderAdditionalRecipient> AdditionalRecipients { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("MedicationAtTaking", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MedicationAtTaking { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("AlternateProcedure", Required=Newtonsoft.Json.Required.Always)]
        public bool AlternateProcedure { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ExaminationReason", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseExaminationReason? ExaminationReason { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ExaminationReasonSpecification", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseExaminationReasonSpecification? ExaminationReasonSpecification { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Weight", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Weight { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Height", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Height { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Pregnancy", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public HospitalOrderPregnancy Pregnancy { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OperationDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? OperationDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IncapacityForWorkUntil", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? IncapacityForWorkUntil { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("TransferTo", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TransferTo { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("MethodOfExamination", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HospitalOrderGetResponseMethodOfExamination MethodOfExamination { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("AdditionalLabelsCount", Required=Newtonsoft.Json.Required.Always)]
        public int AdditionalLabelsCount { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("HasOtherInvoiceRecipient", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? HasOtherInvoiceRecipient { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SelectedHzvContractId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SelectedHzvContractId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("UsesComplexServices", Required=Newtonsoft.Json.Required.Always)]
        public bool UsesComplexServices { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SelectedComplexServiceId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SelectedComplexServiceId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("HasMinersAssociationNumber", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? HasMinersAssociationNumber { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("RecentOrders", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SelectListItem> RecentOrders { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("AdditionalFieldValues", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderAdditionalFieldValue> AdditionalFieldValues { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SelectedMicrobiologyItems", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderMicrobiologyBasketItem> SelectedMicrobiologyItems { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OrderNumbers", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderNumberGeneratorResult> OrderNumbers { get; set; }
    }
}
