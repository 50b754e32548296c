using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Headers;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HospitalPrePrintOrder
    {
        [JsonProperty("OrderNumbers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderNumberGeneratorResponse OrderNumbers { get; set; }
    
        [JsonProperty("ReprintAllDocuments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReprintAllDocuments { get; set; }

        [JsonProperty("OrderAction", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderOrderAction? OrderAction { get; set; }
    
        [JsonProperty("Id", Required = Required.Always)]
        public int Id { get; set; }
    
        [JsonProperty("OrderGuid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderGuid { get; set; }
    
        [JsonProperty("Patient", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HospitalOrderPatient Patient { get; set; }
    
        [JsonProperty("CorrectionMessages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> CorrectionMessages { get; set; }
    
        [JsonProperty("CommonMessages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<CommonMessageInfo> CommonMessages { get; set; }
    
        [JsonProperty("Errors", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderFieldErrors> Errors { get; set; }
    
        [JsonProperty("SelectedRequests", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderSelectedRequest> SelectedRequests { get; set; }
    
        [JsonProperty("ManuallyDeletedSettlementTypes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public System.Collections.Generic.ICollection<ManuallyDeletedSettlementTypes6> ManuallyDeletedSettlementTypes { get; set; }
    
        [JsonProperty("AdditionalMaterials", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderAdditionalMaterial> AdditionalMaterials { get; set; }

        [JsonProperty("ManuallyDeletedCollectiveInvoiceTypes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<int> ManuallyDeletedCollectiveInvoiceTypes { get; set; }
    
        [JsonProperty("Freetexts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderFreetext> Freetexts { get; set; }
    
        [JsonProperty("CurrentStatus", Required = Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderCurrentStatus CurrentStatus { get; set; }
    
        [JsonProperty("OrderUsesManualHzvCheck", Required = Required.Always)]
        public bool OrderUsesManualHzvCheck { get; set; }
    
        [JsonProperty("IsValid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsValid { get; set; }
    
        [JsonProperty("TypeOfAccount", Required = Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderTypeOfAccount TypeOfAccount { get; set; }
    
        [JsonProperty("FeeRegulations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderFeeRegulations? FeeRegulations { get; set; }
    
        [JsonProperty("Insurance", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HospitalOrderInsurance Insurance { get; set; }
    
        [JsonProperty("InsurantNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string InsurantNumber { get; set; }
    
        [JsonProperty("InsurantIdent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string InsurantIdent { get; set; }

        [JsonProperty("BillingVknr", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BillingVknr { get; set; }
    
        [JsonProperty("KindOfInsurance", Required = Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderKindOfInsurance KindOfInsurance { get; set; }
    
        [JsonProperty("Wop", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Wop { get; set; }
    
        [JsonProperty("PrivateTariff", Required = Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderPrivateTariff PrivateTariff { get; set; }
    
        [JsonProperty("SktAdditionalInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SktAdditionalInfo { get; set; }
    
        [JsonProperty("DmpIdentifier", Required = Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderDmpIdentifier DmpIdentifier { get; set; }
    
        [JsonProperty("SpecialPersonGroup", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderSpecialPersonGroup? SpecialPersonGroup { get; set; }
    
        [JsonProperty("InvoiceRecipient", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HospitalOrderInvoiceRecipient InvoiceRecipient { get; set; }
    
        [JsonProperty("IsEmergency", Required = Required.Always)]
        public bool IsEmergency { get; set; }
    
        [JsonProperty("IsHurried", Required = Required.Always)]
        public bool IsHurried { get; set; }
    
        [JsonProperty("HurriedPhone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HurriedPhone { get; set; }
    
        [JsonProperty("HurriedFax", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HurriedFax { get; set; }
    
        [JsonProperty("TakingDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? TakingDateTime { get; set; }
    
        [JsonProperty("ServiceQuarter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ServiceQuarter { get; set; }

        [JsonProperty("TypeOfTreatment", Required = Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderTypeOfTreatment TypeOfTreatment { get; set; }
    
        [JsonProperty("ExclusionNumberId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ExclusionNumberId { get; set; }
    
        [JsonProperty("Diagnosis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Diagnosis { get; set; }
    
        [JsonProperty("InternalNote", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string InternalNote { get; set; }
    
        [JsonProperty("IsTransferred", Required = Required.Always)]
        public bool IsTransferred { get; set; }
    
        [JsonProperty("FirstInducer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HospitalOrderFirstInducer FirstInducer { get; set; }
    
        [JsonProperty("IsAccident", Required = Required.Always)]
        public bool IsAccident { get; set; }
    
        [JsonProperty("IsInfection", Required = Required.Always)]
        public bool IsInfection { get; set; }
    
        [JsonProperty("IsSgb116b", Required = Required.Always)]
        public bool IsSgb116b { get; set; }
    
        [JsonProperty("IsSgb16", Required = Required.Always)]
        public bool IsSgb16 { get; set; }
    
        [JsonProperty("IsSgb14", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSgb14 { get; set; }
    
        [JsonProperty("ResultAndMedication", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ResultAndMedication { get; set; }
    
        [JsonProperty("AdditionalRecipients", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderAdditionalRecipient> AdditionalRecipients { get; set; }
    
        [JsonProperty("MedicationAtTaking", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MedicationAtTaking { get; set; }
    
        [JsonProperty("AlternateProcedure", Required = Required.Always)]
        public bool AlternateProcedure { get; set; }
    
        [JsonProperty("ExaminationReason", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderExaminationReason? ExaminationReason { get; set; }
    
        [JsonProperty("ExaminationReasonSpecification", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderExaminationReasonSpecification? ExaminationReasonSpecification { get; set; }
    
        [JsonProperty("Weight", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Weight { get; set; }
    
        [JsonProperty("Height", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Height { get; set; }
    
        [JsonProperty("Pregnancy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HospitalOrderPregnancy Pregnancy { get; set; }
    
        [JsonProperty("OperationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? OperationDate { get; set; }
    
        [JsonProperty("IncapacityForWorkUntil", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? IncapacityForWorkUntil { get; set; }
    
        [JsonProperty("TransferTo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TransferTo { get; set; }
    
        [JsonProperty("MethodOfExamination", Required = Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalPrePrintOrderMethodOfExamination MethodOfExamination { get; set; }
    
        [JsonProperty("AdditionalLabelsCount", Required = Required.Always)]
        public int AdditionalLabelsCount { get; set; }
    
        [JsonProperty("HasOtherInvoiceRecipient", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasOtherInvoiceRecipient { get; set; }
    
        [JsonProperty("SelectedHzvContractId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? SelectedHzvContractId { get; set; }
    
        [JsonProperty("UsesComplexServices", Required = Required.Always)]
        public bool UsesComplexServices { get; set; }
    
        [JsonProperty("SelectedComplexServiceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? SelectedComplexServiceId { get; set; }
    
        [JsonProperty("HasMinersAssociationNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasMinersAssociationNumber { get; set; }
    
        [JsonProperty("RecentOrders", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SelectListItem> RecentOrders { get; set; }
    
        [JsonProperty("AdditionalFieldValues", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderAdditionalFieldValue> AdditionalFieldValues { get; set; }
    
        [JsonProperty("SelectedMicrobiologyItems", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderMicrobiologyBasketItem> SelectedMicrobiologyItems { get; set; }
    
        [JsonProperty("KisPatientId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KisPatientId { get; set; }
    
        [JsonProperty("KisVisitNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KisVisitNumber { get; set; }
    }

}
